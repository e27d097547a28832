/*
 * Pairs a display name with a TBarCode barcode type for use as a list item, whose text comes from
 * ToString.
 */
using System;

namespace oblavia {
    class cBarcodeListItem {
        public string Name;
        public TECIT.TBarCode.BarcodeType BarcodeType;

        public cBarcodeListItem() {
            Name = String.Empty;
            BarcodeType = default(TECIT.TBarCode.BarcodeType);
        }
        public cBarcodeListItem(string inName, string inType) {
            Name = inName;
            // Parses the type by enum member name, so a name that matches no member throws.
            BarcodeType = (TECIT.TBarCode.BarcodeType)Enum.Parse(typeof(TECIT.TBarCode.BarcodeType), Convert.ToString(inType));
        }
        public override string ToString() {
            return Name;
        }
    }
}
