using System;
using System.Xml;

namespace ReportLibrary.Engines.LegacyTools.Utilities
{
    /// <summary>
    /// Walks the element children of a parent node one at a time.
    /// </summary>
    public class ParentNodeWalker : IDisposable
    {
        public enum parentNodeEnum
        {
            ProjectInfo
        }

        private XmlNode m_Next;

        public ParentNodeWalker(XmlNode a_ParentNode, parentNodeEnum a_Kind)
        {
            m_Next = a_ParentNode?.FirstChild;
        }

        /// <summary>
        /// The next element child, or null when there are no more.
        /// </summary>
        public XmlNode GetNextChild()
        {
            while (m_Next != null && m_Next.NodeType != XmlNodeType.Element)
                m_Next = m_Next.NextSibling;
            XmlNode node = m_Next;
            m_Next = m_Next?.NextSibling;
            return node;
        }

        public void Dispose()
        {
            m_Next = null;
        }
    }
}
