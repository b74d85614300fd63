using System.ComponentModel;
using System.Linq;
using BrariTro.Episode1;

namespace BrariTro.TextureMenu.Configuration
{
    /// <summary>
    /// Offers the names of the game's model presets for a property that names one.
    /// </summary>
    public class DropDownOptionsConverter : StringConverter
    {
        private static GameBrariTro game;

        public static void InjectData(GameBrariTro injected)
        {
            game = injected;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return game != null;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(game.ModelPresets.Select(p => p.ModelName).ToList());
        }
    }
}
