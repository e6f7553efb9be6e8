namespace MELRERO.VELLENO.ImageProcessing
{
    /// <summary>
    /// Algorithm used by Image565.ConvertTo565(Image, ConversionAlgorithms).
    /// </summary>
    public enum ConversionAlgorithms
    {
    }
}
