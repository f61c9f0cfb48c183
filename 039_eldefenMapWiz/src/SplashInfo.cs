/*
 * A Form that takes a user INI path in its constructor and declares handlers for a back button,
 * three link labels and form closing. All of these bodies are empty, so the path is never stored
 * and clicks or closing only do what the base Form does.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace eldefen.MapWiz
{
    public partial class SplashInfo : Form
    {
        /// <summary>
        /// Stays null, because the constructor does not assign szUserINI to it.
        /// </summary>
        private string m_szUserINI;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SplashInfo(string szUserINI)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnBack_Click(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lnkBase1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lnkBase3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lnkBase2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SplashInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
