/*
 * Contract for an editor action that is added at a location and later undone.
 */
using System.Drawing;

namespace BrariTro.LevelBuilder.Helper
{
    public interface IHistoryItem
    {
        void Add(LevelBuilderControl builder, Point location);
        void Undo(LevelBuilderControl builder);
    }
}
