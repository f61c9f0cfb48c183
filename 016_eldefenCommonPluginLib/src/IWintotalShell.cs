/*
 * Declares a shell contract, extending IShell, with three parallel sets of dynamic tool
 * operations: main, top small and bottom small. Each set can be cleared, take a tool with tooltip
 * text and two images, and take a menu item placed under a parent named by string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using eldefen.Common.Library;

namespace eldefen.Common.PluginLib
{
    /// <summary>
    /// This interface is used as base to be passed to all external sub-modules
    /// </summary>
    public interface IWintotalShell : IShell
    {
        /// <summary>
        /// Main tool set. The top and bottom small sets below repeat the same three signatures.
        /// </summary>
        void ClearDynamicTools();
        void AddDynamicTool(string szItemName, string szToolTipText, Image iToolImage, Image iToolHooverImage);
        void AddDynamicMenuItem(string szParent, string szMenuName, string szMenuText, Image iMenuImage, Boolean bBeginGroup);

        void ClearDynamicTopSmallTools();
        void AddDynamicTopSmallTool(string szItemName, string szToolTipText, Image iToolImage, Image iToolHooverImage);
        void AddDynamicTopSmallMenuItem(string szParent, string szMenuName, string szMenuText, Image iMenuImage, Boolean bBeginGroup);

        void ClearDynamicBottomSmallTools();
        void AddDynamicBottomSmallTool(string szItemName, string szToolTipText, Image iToolImage, Image iToolHooverImage);
        /// <summary>
        /// Bottom small set, completing the same clear/add tool/add menu item pattern.
        /// </summary>
        void AddDynamicBottomSmallMenuItem(string szParent, string szMenuName, string szMenuText, Image iMenuImage, Boolean bBeginGroup);
    }
}
