// Stand-in for the TEC-IT TBarCode .NET library (commercial, not on NuGet): the enumerations the
// project uses, under the project's spellings. Where two parts of the project spell one value
// differently, both names carry the same number. Label files store these enums as integers.

namespace TECIT.TBarCode
{
    /// <summary>The symbologies the project offers (frmBarcodeConfig lists them by name).</summary>
    public enum BarcodeType
    {
        Code39 = 8,
        Code128 = 20,
        Pdf417 = 55,
        QRCode = 58,
        Code128SubsetA = 59,
        Code128SubsetB = 60,
        Code128SubsetC = 61,
        DataMatrix = 71
    }

    /// <summary>Quarter turns, 0..3 in this order (cBarcode counts on it).</summary>
    public enum Rotation
    {
        rotNone = 0, Rotation0 = 0,
        rot90 = 1, Rotation90 = 1,
        rot180 = 2, Rotation180 = 2,
        rot270 = 3, Rotation270 = 3
    }

    /// <summary>
    /// Fit: the symbol fills the bounding rectangle. Fixed module: the symbol takes its natural
    /// size from the module width and Dpi.
    /// </summary>
    public enum SizeMode
    {
        sizeFitToBoundingRectangle = 0, Fixed = 0,
        sizeFixedModule = 1, DataDepended = 1
    }

    public enum Alignment { Center, Left, Right }

    /// <summary>Standard: the symbology's own rule (none for Code 39). Code39: modulo 43 digit.</summary>
    public enum CheckdigitMethod { Standard, Code39 }

    public enum QRCodeErrorCorrectionLevel { Low, Medium, Quartile, High }

    public enum EncodingMode { Default }

    public enum QuietZoneUnit { Pixel, Module }

    public enum GdiDrawingMethod { Vector, GdiPlus }

    public enum Decoder { Zebra, Bwip }

    public enum LicenseType { License5, Developer }

    public enum TBarCodeProduct { TBC_SDK, TBarCode_Enterprise }
}
