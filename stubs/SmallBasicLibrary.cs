// Stand-in for Small Basic's runtime, with only the members _SmallBasicProgram calls, drawn with Windows Forms.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    // Small Basic's one value type: a text that may be a number.
    public struct Primitive
    {
        string text;

        public static implicit operator Primitive(string text)
        {
            return new Primitive { text = text };
        }

        public static implicit operator Primitive(double number)
        {
            return number.ToString(CultureInfo.InvariantCulture);
        }

        public static Primitive operator +(Primitive left, Primitive right)
        {
            double a, b;
            if (left.IsNumber(out a) && right.IsNumber(out b))
            {
                return a + b;
            }
            return left.ToString() + right.ToString();
        }

        public static Primitive operator ==(Primitive left, Primitive right)
        {
            return FromBoolean(string.Equals(left.ToString(), right.ToString(), StringComparison.OrdinalIgnoreCase));
        }

        public static Primitive operator !=(Primitive left, Primitive right)
        {
            return FromBoolean(!ConvertToBoolean(left == right));
        }

        public static Primitive op_Or(Primitive left, Primitive right)
        {
            return FromBoolean(ConvertToBoolean(left) || ConvertToBoolean(right));
        }

        public static bool ConvertToBoolean(Primitive value)
        {
            return string.Equals(value.ToString(), "True", StringComparison.OrdinalIgnoreCase);
        }

        internal static Primitive FromBoolean(bool value)
        {
            return value ? "True" : "False";
        }

        bool IsNumber(out double number)
        {
            return double.TryParse(ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        internal int ToInt()
        {
            double number;
            IsNumber(out number);
            return (int)number;
        }

        public override string ToString()
        {
            return text ?? "";
        }
    }

    public static class GraphicsWindow
    {
        internal static Form form;

        public static Primitive Title { set { form.Text = value.ToString(); } }

        public static Primitive Width { set { form.ClientSize = new Size(value.ToInt(), form.ClientSize.Height); } }

        public static Primitive Height { set { form.ClientSize = new Size(form.ClientSize.Width, value.ToInt()); } }

        public static Primitive BrushColor { set { form.ForeColor = Color.FromName(value.ToString()); } }

        public static Primitive BackgroundColor { set { form.BackColor = Color.FromName(value.ToString()); } }

        public static void Show()
        {
            if (form == null || form.IsDisposed)
            {
                form = new Form();
            }
            form.Show();
        }

        /// <summary>
        /// Only a file path works in this stub, unlike Small Basic, where the name may also be a
        /// URL or an ImageList name.
        /// </summary>
        public static void DrawResizedImage(Primitive imageName, Primitive x, Primitive y, Primitive width, Primitive height)
        {
            Image image = Image.FromFile(imageName.ToString().Replace('\\', '/'));
            Rectangle place = new Rectangle(x.ToInt(), y.ToInt(), width.ToInt(), height.ToInt());
            form.Paint += (sender, e) => e.Graphics.DrawImage(image, place);
            form.Invalidate();
        }
    }

    public static class Program
    {
        public static Primitive Directory { get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/'); } }

        /// <summary>
        /// This stub only closes the window, which lets Application.Run in EndProgram return. Small
        /// Basic's Program.End ends the program itself.
        /// </summary>
        public static void End()
        {
            GraphicsWindow.form.Close();
        }
    }

    public static class Math
    {
        static readonly Random random = new Random();

        public static Primitive GetRandomNumber(Primitive maxNumber)
        {
            return random.Next(1, maxNumber.ToInt() + 1);
        }
    }

    public static class TextWindow
    {
        public static void PauseIfVisible()
        {
            // This stand-in opens no text window.
        }
    }
}

namespace Microsoft.SmallBasic.Library.Internal
{
    public static class SmallBasicApplication
    {
        public static void BeginProgram()
        {
            // Nothing to prepare.
        }

        // Runs the graphics window until it is closed.
        public static void EndProgram()
        {
            Application.Run(GraphicsWindow.form);
        }
    }
}
