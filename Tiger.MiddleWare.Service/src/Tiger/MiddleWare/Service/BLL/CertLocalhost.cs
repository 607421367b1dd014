/*
 * Serializable record describing one entry: an index, a content object flagged as image or not, a
 * rectangle given by position and size, and font settings. Every property is a plain field
 * accessor with no validation, so unset members keep their defaults of zero, false or null.
 */
using System;

namespace Tiger.MiddleWare.Service.BLL
{
    [Serializable]
    public class CertLocalhost
    {
        private int m_Index;
        /// <summary>
        /// Typed as object, so under binary serialization the stored value's runtime type must
        /// itself be serializable, or serializing the whole entry fails.
        /// </summary>
        private object m_Content;
        /// <summary>
        /// Nothing ties this flag to the actual type held in Content; each setter stores its value
        /// independently.
        /// </summary>
        private bool m_IsImage;

        /// <summary>
        /// Position and size are plain ints with no range checks, so negative or zero values are
        /// accepted as given.
        /// </summary>
        private int m_X;
        private int m_Y;
        private int m_Width;
        private int m_Height;

        private bool m_FontBold;
        private string m_FontName;
        private int m_FontSize;
        /// <summary>
        /// Colour is held as a single int rather than a structured colour value, and this class
        /// does not interpret it.
        /// </summary>
        private int m_FontColor;

        public int Index
        {
            get
            {
                return m_Index;
            }
            set
            {
                m_Index = value;
            }
        }

        public object Content
        {
            get
            {
                return m_Content;
            }
            set
            {
                m_Content = value;
            }
        }

        public bool IsImage
        {
            get
            {
                return m_IsImage;
            }
            set
            {
                m_IsImage = value;
            }
        }

        public int X
        {
            get
            {
                return m_X;
            }
            set
            {
                m_X = value;
            }
        }

        public int Y
        {
            get
            {
                return m_Y;
            }
            set
            {
                m_Y = value;
            }
        }

        public int Width
        {
            get
            {
                return m_Width;
            }
            set
            {
                m_Width = value;
            }
        }

        public int Height
        {
            get
            {
                return m_Height;
            }
            set
            {
                m_Height = value;
            }
        }

        public bool FontBold
        {
            get
            {
                return m_FontBold;
            }
            set
            {
                m_FontBold = value;
            }
        }

        public string FontName
        {
            get
            {
                return m_FontName;
            }
            set
            {
                m_FontName = value;
            }
        }

        public int FontSize
        {
            get
            {
                return m_FontSize;
            }
            set
            {
                m_FontSize = value;
            }
        }

        public int FontColor
        {
            get
            {
                return m_FontColor;
            }
            set
            {
                m_FontColor = value;
            }
        }
    }
}
