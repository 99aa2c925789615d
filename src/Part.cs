using System.Drawing.Printing;
using System.Drawing;

namespace pelvimex.dvdcover.core
{
    /// <summary>
    /// Unimmediate part of a coverpart, to use in the Format.
    /// </summary>
    public class Part : DimensionBase
    {
         private System.Drawing.PointF mLocation;
       
        /// <summary>
        /// Location of the rectangle in the cover.
        /// </summary>
        public System.Drawing.PointF Location
        {
            get { return mLocation; }
            set { mLocation = value; }
        }

        private string mName;

        /// <summary>
        /// Name of the rectangle.
        /// </summary>
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// Constructor for serialization only, do not use
        /// </summary>
        public Part() { }

        /// <summary>
        /// Creates a new Rectangle that is a placeholder for an image and belongs to a cover.
        /// </summary>
        /// <param name="location">Somewhere in the cover</param>
        public Part(PointF location, string name, float width, float height)
            : base(width, height)
        {
            Name = name;
            Location = location;
        }

        /// <summary>
        /// Copy constructor used when a cover turns format parts into cover parts.
        /// </summary>
        public Part(Part p)
            : base(p.Width, p.Height)
        {
            Location = p.Location;
            Name = p.Name;
        }

        /// <summary>
        /// Compares every member by value; floats must match exactly.
        /// </summary>
        public virtual bool EqualMembers(Part p)
        {
            return (Name == p.Name && Height == p.Height && Width == p.Width && Location == p.Location);
        }
    }
}
