/*
 * Holds a cover-sized area with cutting lines and a name-keyed set of parts of type T, and lets in
 * only parts that lie wholly inside the area. Both constructors create the empty collections
 * first, so AddPart can be called straight after construction, as a derived class's constructor
 * does.
 */
using System.Collections.Generic;

namespace pelvimex.dvdcover.core
{
    public abstract class CoverBase<T> : DimensionBase
         where T : Part
    {
        #region properties
        private List<CuttingLine> mCuttingLines;

        public List<CuttingLine> CuttingLines
        {
            get { return mCuttingLines; }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("Lines");
                }
                mCuttingLines = value;
            }
        }

        private Dictionary<string, T> mPart;

        /// <summary>
        /// Collects all the parts to be filled in a Cover.
        /// </summary>
        public Dictionary<string, T> Parts
        {
            // Hands out a new dictionary, so adding to or removing from the result does not change
            // this object; use AddPart and DeletePart for that.
            get
            {
                return new Dictionary<string, T>(mPart);
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("Parts");
                }
                // An empty dictionary is ignored and the current parts stay.
                if (value.Count > 0)
                {
                    mPart.Clear();
                    foreach (KeyValuePair<string, T> p in value)
                    {
                        if (!CheckPartInCoverBase(p.Value))
                        {
                            throw new System.ArgumentOutOfRangeException("Part");
                        }
                        mPart.Add(p.Key, p.Value);
                    }
                }
            }
        }
        #endregion

        public CoverBase(DimensionBase toCopy) : base (toCopy)
        {
            InitializeLists();
        }

        public CoverBase(float width, float height) : base(width, height)
        {
            InitializeLists();
        }

        private void InitializeLists()
        {
            mCuttingLines = new List<CuttingLine>();
            mPart = new Dictionary<string, T>();
        }

        /// <summary>
        /// A part fits when its rectangle starts at or after the origin and ends on or before the
        /// far edges; ending exactly on an edge counts. Example: in a 184 by 273 area, a 151 by 120
        /// part at (0, 130) fits, since 151 &lt;= 184 and 130 + 120 = 250 &lt;= 273.
        /// </summary>
        public bool CheckPartInCoverBase(T p)
        {
            //Does it fit in this CoverFormat?
            if (p.Location.X >= 0
                && p.Location.X + p.Width <= Width
                && p.Location.Y >= 0
                && p.Location.Y + p.Height <= Height)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Throws ArgumentNullException both for a null part and for a name already present; a part
        /// that does not fit throws ArgumentOutOfRangeException and is not added.
        /// </summary>
        public void AddPart(T part)
        {
            //Has to have unique name
            if (part != null && !Parts.ContainsKey(part.Name))
            {
                if (CheckPartInCoverBase(part))
                {
                    mPart.Add(part.Name, part);
                  }
                  else
                  {
                      throw new System.ArgumentOutOfRangeException("Part");
                  }
            }
            else
            {
                throw new System.ArgumentNullException("Part");
            }
        }

        /// <summary>
        /// Removes by name alone, so any part with the same name goes, not only this instance;
        /// returns false when no part has that name.
        /// </summary>
        public bool DeletePart(T part)
        {
            //Removed the part actually.
            return mPart.Remove(part.Name);
        }
    }
}
