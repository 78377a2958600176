using System.Collections.Generic;

namespace Kitty.Managers
{
    /// <summary>
    /// Stacks the open panels by depth.
    /// </summary>
    public static class PanelManager
    {
        private static readonly List<UIPanel> panels = new List<UIPanel>();

        /// <summary>
        /// The panel goes on top, one depth above the topmost open panel.
        /// </summary>
        public static void AddPanel(UIPanel panel, bool isMainPanel, bool blocksInput, string panelName, bool keepDepth)
        {
            int top = 0;
            foreach (UIPanel open in panels)
            {
                top = System.Math.Max(top, open.depth);
            }

            panel.depth = top + 1;
            panels.Add(panel);
        }

        public static void RemovePanel(UIPanel panel)
        {
            panels.Remove(panel);
        }
    }
}
