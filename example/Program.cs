/*
 * Reads a formats file, picks one format by its index and prints a cover of it with the given
 * picture cropped into every part. It exits with 1 on a wrong argument count or an unknown index,
 * otherwise with 0.
 */
using System;
using System.Collections.Generic;

using pelvimex.dvdcover.core;
using pelvimex.dvdcover.core.image;

namespace pelvimex.dvdcover.example
{
    /// <summary>
    /// Prints a cover of one saved format, with the same picture cropped into each of its parts.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.WriteLine("Usage: example <formats file> <picture> <format number>");
                return 1;
            }

            FormatInventory inventory = new FormatInventory(args[0]);
            int number;
            // Rejects anything that is not a whole number from 0 to Count - 1, so
            // inventory[number] below stays in range; with a Count of 2, only 0 and 1 pass.
            if (!int.TryParse(args[2], out number) || number < 0 || number >= inventory.Count)
            {
                Console.WriteLine("No format {0}; the formats are:", args[2]);
                for (int i = 0; i < inventory.Count; i++)
                {
                    Console.WriteLine("{0}: {1}", i, inventory[i].Description);
                }
                return 1;
            }

            Format format = inventory[number];
            Cover cover = new Cover(format);
            // Each part gets its own CoverImage loaded from the same file, so each part is cropped
            // to its own ratio before it is filled.
            foreach (KeyValuePair<string, CoverPart> part in cover.Parts)
            {
                CoverImage image = new CoverImage(part.Value, args[1]);
                image.Resize(new CenterResizeStyle());
                part.Value.Fill(image);
            }

            cover.GeneratePrintDocument().Print();
            Console.WriteLine("Printed format {0}: {1}", number, format.Description);
            return 0;
        }
    }
}
