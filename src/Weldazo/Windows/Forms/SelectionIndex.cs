/*
 * Pairs a start and length with a highlight color, all held in public fields.
 */
namespace Weldazo.Windows.Forms
{
    using System.Drawing;
    public class SelectionIndex
    {
        public int m_start;
        public int m_length;
        public Color m_highlightColor;

        /// <summary>
        /// Stores the arguments unchecked, so negative or zero values pass through.
        /// </summary>
        public SelectionIndex(int p_start, int p_length, Color p_highlightColor)
        {
            this.m_start = p_start;
            this.m_length = p_length;
            this.m_highlightColor = p_highlightColor;
        }
    }
}
