using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Graphics;

namespace BrariTro.LevelBuilder
{
    /// <summary>
    /// A control that XNA draws into. The device is made once the control's handle exists, then
    /// Initialize runs once; every paint calls Draw and presents the frame.
    /// </summary>
    public abstract class GraphicsDeviceControl : Control, IGraphicsDeviceService
    {
        public GraphicsDevice GraphicsDevice { get; private set; }

        /// <summary>
        /// Serves the device to content managers.
        /// </summary>
        public ServiceContainer Services { get; private set; }

        protected override void OnCreateControl()
        {
            if (!DesignMode && GraphicsDevice == null)
            {
                GraphicsDevice = new GraphicsDevice(Math.Max(ClientSize.Width, 1), Math.Max(ClientSize.Height, 1));
                Services = new ServiceContainer();
                Services.AddService(typeof(IGraphicsDeviceService), this);
                Initialize();
            }
            base.OnCreateControl();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (GraphicsDevice == null)
            {
                base.OnPaint(e);
                return;
            }
            GraphicsDevice.Viewport = new Viewport(0, 0, Math.Max(ClientSize.Width, 1), Math.Max(ClientSize.Height, 1));
            Draw();
            GraphicsDevice.Present();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && GraphicsDevice != null)
            {
                GraphicsDevice.Dispose();
                GraphicsDevice = null;
            }
            base.Dispose(disposing);
        }

        protected abstract void Initialize();

        protected abstract void Draw();
    }
}
