/*
 * Shows a grey cue label as a child of the box. It recomputes the cue's visibility whenever the
 * text, the cue or the focus changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalneVan.Tools.SysTextBox
{
    /// <summary>
    /// TextBox that shows CueText in grey while it is empty and has no focus.
    /// </summary>
    public class SysTextBox : TextBox
    {
        private readonly Label m_lblCue = new Label();

        public SysTextBox()
        {
            m_lblCue.AutoSize = true;
            m_lblCue.ForeColor = SystemColors.GrayText;
            m_lblCue.Visible = false;
            // Clicking the cue label focuses the box it sits in.
            m_lblCue.Click += delegate { Focus(); };
            Controls.Add(m_lblCue);
        }

        public string CueText
        {
            get { return m_lblCue.Text; }
            set
            {
                m_lblCue.Text = value;
                // Setting the cue updates visibility at once, so a cue set on an empty box appears
                // without a text change.
                ShowCue();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ShowCue();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Hides the cue on entry without consulting ShowCue.
            m_lblCue.Visible = false;
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            ShowCue();
        }

        private void ShowCue()
        {
            // All three conditions must hold, so an empty CueText never shows a label.
            m_lblCue.Visible = !Focused && TextLength == 0 && !string.IsNullOrEmpty(m_lblCue.Text);
        }
    }
}
