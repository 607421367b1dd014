/*
 * An attribute that tags a member with one EnumPosCommand value, set once by the constructor and
 * read through a nullable property.
 */
using System;
using Globals.PosEnum;

namespace Globals.Attributes
{
    public class PosAttribute : System.Attribute
    {
        public PosAttribute(EnumPosCommand _Enumcommand)
        {
            EnumCommand = _Enumcommand;
        }

        private EnumPosCommand? m_enumCommand;
        public EnumPosCommand? EnumCommand
        {
            set { m_enumCommand = value; }
            get { return m_enumCommand; }
        }
    }
}
