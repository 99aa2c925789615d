/*
 * Gives a width and height that must both be greater than zero, checked in the setters, plus their
 * ratio. The size and copy constructors go through those setters and throw ArgumentException on
 * zero or negative values; only the parameterless constructor leaves both at zero.
 */
using System;

namespace pelvimex.dvdcover.core
{
    public abstract class DimensionBase
    {
        private float mHeight;

        public float Height
        {
            get { return mHeight; }
            set {
                if (value <= 0)
                {
                    throw new ArgumentException("Height"); 
                }
                mHeight = value; 
            }
        }

        private float mWidth;

        public float Width
        {
            get { return mWidth; }
            set {
                if (value <= 0)
                {
                    throw new ArgumentException("Width"); 
                }
                mWidth = value; 
            }
        }

        /// <summary>
        /// Example: 274 wide by 184 high gives about 1.489; a value below 1 means taller than wide.
        /// </summary>
        public float AspectRatio { get { return Width / Height; } }

        /// <summary>
        /// Constructor for serialization only, do not use
        /// </summary>
        public DimensionBase() { }

        public DimensionBase(float width, float height)
            : this()
        {
            Width = width;
            Height = height;
        }

        public DimensionBase(DimensionBase dimensionBase)
        {
            Width = dimensionBase.Width;
            Height = dimensionBase.Height;
        }


    }
}
