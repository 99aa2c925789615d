/*
 * Keeps the list of formats in a db4o database file. Building it loads the file when it exists;
 * otherwise it fills in the two built-in formats and writes them out straight away. Save replaces
 * the whole file with the current list, and Load replaces the list with what the file holds.
 */
using System.Collections.Generic;
using System.IO;

using Db4objects.Db4o;

namespace pelvimex.dvdcover.core
{
    public class FormatInventory : List<Format>
    {
        public FormatInventory(string filename)
        {
            mFilename = filename;

            FileInfo invFileInfo = new FileInfo(mFilename);
            if (invFileInfo.Exists)
            {
                Load();
            }
            else
            {
                Initialize();
                Save();
            }
        }

        public void Save()
        {
            FileInfo invFileInfo = new FileInfo(mFilename);
            // Deleting and recreating the file means formats removed from the list do not linger
            // in the database.
            invFileInfo.Delete();
            FileStream fs = invFileInfo.Create();
            fs.Dispose();

            IObjectContainer container = Db4oFactory.OpenFile(mFilename);

            try
            {
                foreach (Format f in this)
                {
                    container.Store(f);
                }
            }
            finally
            {
                // Closed in finally so the file is released even when storing throws.
                container.Close();
            }
        }

        public void Load()
        {
            IObjectContainer container = Db4oFactory.OpenFile(mFilename);
            try
            {
                // Cleared first so loading twice does not duplicate formats.
                Clear();
                IList<Format> result = container.Query<Format>();
                if (result.Count > 0)
                {
                    AddRange(result);
                }
                else
                {
                    // An empty database gets the built-in formats in memory only; they are written
                    // on the next Save.
                    Initialize();
                }
               
            }
            finally
            {
                container.Close();
            }
        }

        /// <summary>
        /// Appends without clearing. The DVD format has one part covering all of 274 by 184 plus
        /// edge cutting lines; the CD format is 184 by 273, with Front at the top and Back starting
        /// at 130, whose bottom edge at 250 fits within 273, and has no cutting lines.
        /// </summary>
        internal void Initialize()
        {
            Format newFormat = new Format(274 , 184, "Standard A4 DVD Cover (274mm x 184mm)", PageOrientation.Landscape, System.Drawing.Printing.PaperKind.A4);
            Part main = new Part(new System.Drawing.PointF(0, 0), "Main", 274, 184);

            newFormat.AddPart(main);
            newFormat.AddDefaultCuttingLines();
            Add(newFormat);

            newFormat = new Format(184, 273, "CD Cover ", PageOrientation.Portrait, System.Drawing.Printing.PaperKind.A4);
            Part coverPart = new Part(new System.Drawing.PointF(0, 0), "Front", 120, 120);
            Part discPart = new Part(new System.Drawing.PointF(0, 130), "Back", 151, 120);

            newFormat.AddPart(coverPart);
            newFormat.AddPart(discPart);
            Add(newFormat);
        }

        private string mFilename;
    }
}
