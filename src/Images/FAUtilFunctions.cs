/*
 * Converts a colour name string into an imaging-library colour by a lookup by name.
 */
namespace MireTra.Foreign.Images
{
    public static class FAUtilFunctions
    {
        public static Aspose.Imaging.Color StringToAsposeColor(string sColorName)
        {
            return Aspose.Imaging.Color.FromName(sColorName);
        }
    }
}
