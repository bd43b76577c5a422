// Stands in for Tencent.GDT.AdSize, a banner's size.
namespace Tencent.GDT
{
    public class AdSize
    {
        public int Width { get; private set; }
        public int Height { get; private set; }

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }
}
