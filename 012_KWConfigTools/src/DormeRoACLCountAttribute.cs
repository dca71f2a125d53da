/*
 * Holds a count and an initial value as a single class-level attribute, and reads them back from a
 * type, falling back to a default instance when the type has none.
 */
using System;

namespace KW_ConfigTools
{
    [AttributeUsage(AttributeTargets.Class,AllowMultiple=false)]
    internal class DormeRoACLCountAttribute:Attribute
    {
        private int _count;
        private int _initval;
        private Guid _guid;

        /// <summary>
        /// Chains to (-1) and then to (-1, 1), so a bare attribute reports Count -1 and
        /// InitialValue 1.
        /// </summary>
        public DormeRoACLCountAttribute():this(-1)
        { }
        public DormeRoACLCountAttribute(int count)
            : this(count, 1)
        { }

        public DormeRoACLCountAttribute(int count, int initialValue)
        {
            _guid = Guid.NewGuid();
            _count = count;
            _initval = initialValue;
        }
        public int InitialValue
        {
            get { return _initval; }
        }

        public int Count
        {
            get { return _count; }
        }

        /// <summary>
        /// Each instance gets its own new Guid, so no two instances share a TypeId.
        /// </summary>
        public override object TypeId
        {
            get
            {
                return _guid;
            }
        }
        public static DormeRoACLCountAttribute GetCountAttribute(Type t)
        {
            // The false argument skips inherited attributes; a type without its own attribute gets
            // a new default instance instead of null.
            DormeRoACLCountAttribute[] ValAttrib = (t.GetCustomAttributes(typeof(DormeRoACLCountAttribute), false) as DormeRoACLCountAttribute[]);

            if (ValAttrib.Length < 1)
            {
                return new DormeRoACLCountAttribute();
            }
            else
            {
                return ValAttrib[0];
            }
        }
    }
}
