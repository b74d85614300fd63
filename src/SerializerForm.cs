/*
 * A combo box picks one of nine config types, and the property grid holds the object being edited.
 * Picking a type, or pressing New, puts a fresh instance of that type in the grid. Open replaces
 * it with an object read from XML as the picked type. Save writes whatever object the grid holds.
 * The grid's object is the only document state, and Document reads it straight from there.
 */
using System;
using System.Windows.Forms;
using BrariTro.Episode1.Configuration;
using BrariTro.Util;
using BrariTro.LevelBuilder.Helper;

namespace BrariTro.LevelBuilder
{
    /// <summary>
    /// The "XML Serializer" dialog: an object of one of the game's config types, new or read
    /// from an XML file, edited in a property grid and written to an XML file.
    /// </summary>
    public class SerializerForm : Form
    {
        private readonly ComboBox types = new ComboBox();
        private readonly PropertyGrid grid = new PropertyGrid();

        public SerializerForm()
        {
            Text = "XML Serializer";
            Width = 480;
            Height = 560;
            types.DropDownStyle = ComboBoxStyle.DropDownList;
            types.DisplayMember = "Name";
            types.Items.AddRange(new object[]
            {
                typeof(LevelConfig), typeof(PlatformConfig), typeof(PowerUpConfig), typeof(BackgroundItemConfig),
                typeof(FluidDeathConfig), typeof(ModelCollector), typeof(ModelPreset), typeof(CameraConfig), typeof(PerspectiveConfig)
            });
            types.SelectedIndexChanged += (s, e) => New();
            types.Width = 180;

            var buttons = new FlowLayoutPanel() { Dock = DockStyle.Top, Height = 36 };
            buttons.Controls.Add(types);
            FormHelper.AddButton(buttons, "New", New);
            FormHelper.AddButton(buttons, "Open...", () => FormHelper.AskFile(new OpenFileDialog(), Open));
            FormHelper.AddButton(buttons, "Save...", () => FormHelper.AskFile(new SaveFileDialog(), Save));
            grid.Dock = DockStyle.Fill;
            Controls.Add(grid);
            Controls.Add(buttons);
            // Setting the index raises SelectedIndexChanged, so the grid starts out holding a new
            // object of the first type in the list.
            types.SelectedIndex = 0;
        }

        internal Type DocumentType
        {
            get { return (Type)types.SelectedItem; }
            // Setting a different type raises SelectedIndexChanged, which replaces the document
            // with a new object. Set it before Open, since Open reads the file as this type.
            set { types.SelectedItem = value; }
        }

        internal object Document
        {
            get { return grid.SelectedObject; }
        }

        private void New()
        {
            // Activator.CreateInstance needs a public parameterless constructor on the picked type
            // and throws without one.
            grid.SelectedObject = Activator.CreateInstance(DocumentType);
        }

        internal void Open(string path)
        {
            grid.SelectedObject = XmlFile.Read(DocumentType, path);
        }

        internal void Save(string path)
        {
            XmlFile.Write(path, grid.SelectedObject);
        }
    }
}
