/*
 * Callbacks that elements use to redraw, query and configure their structogram view.
 */
namespace Struktograf2
{
    public interface IStructogramControl
    {
        void reDraw();
        bool isActive();
        void stopDrop();
    }
}
