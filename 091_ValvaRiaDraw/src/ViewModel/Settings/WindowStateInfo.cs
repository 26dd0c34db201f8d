/*
 * A plain holder for a window's position, size and state, with no check on any value assigned.
 */
using System.Windows;

namespace ValvaRia.Draw.ViewModel.Settings
{
    public class WindowStateInfo
    {
        private double left;
        private double top;
        private double width;
        private double height;
        private WindowState state;

        public WindowStateInfo()
        {
            // State starts as Normal, while Left, Top, Width and Height start at 0 until they are
            // set.
            this.state = WindowState.Normal;
        }

        public double Left
        {
            get { return left; }
            set { left = value; }
        }

        public double Top
        {
            get { return top; }
            set { top = value; }
        }

        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        public WindowState State
        {
            get { return state; }
            set { state = value; }
        }
    }
}
