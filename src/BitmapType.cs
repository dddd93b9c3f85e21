/*
 * Bitmap types with explicit integer values from 0 to 5, exchanged natively as ints.
 */
namespace Ixvera.IFace.Ceiadapteridatapath
{
    public enum BitmapType
    {
        Halftone = 0,
        Gray = 1,
        Rgb = 2,
        Cmyk = 3,
        Ycc = 4,
        Ychannel = 5,
    }
}
