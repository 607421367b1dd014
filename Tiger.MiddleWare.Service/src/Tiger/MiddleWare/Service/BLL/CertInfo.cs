/*
 * Serializable holder of a raw byte array and a list of CertLocalhost entries, each stored and
 * returned by reference without copying or checks.
 */
using System;
using System.Collections.Generic;

namespace Tiger.MiddleWare.Service.BLL
{
    [Serializable]
    public class CertInfo
    {
        private byte[] m_ScouceImage;
        /// <summary>
        /// Stays null until assigned, since no constructor creates the list.
        /// </summary>
        private List<CertLocalhost> m_CertContents;

        public byte[] ScouceImage
        {
            get
            {
                return m_ScouceImage;
            }
            set
            {
                m_ScouceImage = value;
            }
        }

        public List<CertLocalhost> CertContents
        {
            get
            {
                return m_CertContents;
            }
            set
            {
                m_CertContents = value;
            }
        }

    }
}
