/*
 * Holds the settings of one toolbar button: its image, the callbacks the toolbar calls during
 * layout to get its color, visibility and badge count, and the actions that take its hit rectangle
 * or open its menu. The toolbar reads Left to place the icon and writes Width after each layout
 * pass.
 */
using System;
using CoreGraphics;
using UIKit;

namespace Calendar
{
    public class ButtonDetail
    {
        private string _fileName;
        private UIImage _image;
        private GetColorAction _getColorAction;
        private GetVisibleAction _getVisible;
        private nfloat _left;
        private bool _menu;
        private GetBubbleCountAction _bubbleCountAction;

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public UIImage Image
        {
            get { return _image; }
            set { _image = value; }
        }

        /// <summary>
        /// The toolbar calls this on each layout pass with the icon's full-height hit rectangle; a
        /// left button uses it to move its tap view there.
        /// </summary>
        public System.Action<CGRect> Action { get; set; }

        public System.Action<CGRect> MenuAction { get; set; }

        public GetColorAction GetColorAction
        {
            get { return _getColorAction; }
            set { _getColorAction = value; }
        }

        public GetVisibleAction GetVisible
        {
            get { return _getVisible; }
            set { _getVisible = value; }
        }

        public nfloat Left
        {
            get { return _left; }
            set { _left = value; }
        }

        public bool Menu
        {
            get { return _menu; }
            set { _menu = value; }
        }

        public nfloat Width { get; set; }

        public GetBubbleCountAction BubbleCountAction
        {
            get { return _bubbleCountAction; }
            set { _bubbleCountAction = value; }
        }
    }
}
