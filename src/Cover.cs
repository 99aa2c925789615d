using System.Collections.Generic;

namespace pelvimex.dvdcover.core
{
    /// <summary>
    /// Generic container that houses the coverParts, filled with living matter.
    /// </summary>
    public class Cover : CoverBase<CoverPart>
    {
        #region Properties
        private Format mFormat;
        public Format Format
        {
            get { return mFormat; }
        }

        #endregion

        /// <summary>
        /// Copies the format's parts as cover parts and takes the format's cutting lines.
        /// </summary>
        public Cover(Format format) 
            : base(format)
        {
            mFormat = format;
            CuttingLines = new List<CuttingLine>(format.CuttingLines);

            foreach (KeyValuePair<string, Part> kvp in format.Parts)
            {
                AddPart(new CoverPart(kvp.Value));
            }
        }

        /// <summary>
        /// Prints on the format's paper kind and orientation.
        /// </summary>
        public CoverPrintDocument GeneratePrintDocument() 
        {
           return new CoverPrintDocument(this, Format.PaperKind);
        }

    }
}
