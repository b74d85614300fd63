/*
 * Toggles a control between shown and hidden, and when it is shown, applies any stored size and
 * gives it focus.
 */
using System.Windows.Forms;

namespace BrariTro.LevelBuilder.Helper
{
    struct VisibilityChangeTarget
    {
        public Control Target { get; private set; }
        public int? Width { get; set; }
        public int? Height { get; set; }

        public VisibilityChangeTarget(Control target) : this()
        {
            Target = target;
            Width = null;
            Height = null;
        }

        /// <summary>
        /// Visible is flipped first, so size and focus are applied only when the toggle ends in the
        /// shown state; a null Width or Height leaves that dimension unchanged.
        /// </summary>
        public void ChangeVisibility()
        {
            Target.Visible = !Target.Visible;
            if (Target.Visible)
            {
                if (Width != null)
                {
                    Target.Width = (int)Width;
                }
                if (Height != null)
                {
                    Target.Height = (int)Height;
                }
                Target.Focus();
            }
        }
    }
}
