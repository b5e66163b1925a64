// Stand-in for the FC extension, with only the members _SmallBasicProgram calls: Windows Forms controls on the graphics window.
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;

namespace FC
{
    public static class FCControls
    {
        public static Primitive AddLabel(Primitive width, Primitive height, Primitive text)
        {
            return Add(new Label { Size = new Size(width.ToInt(), height.ToInt()) }, text);
        }

        public static Primitive AddButton(Primitive width, Primitive height, Primitive caption)
        {
            return Add(new Button { Size = new Size(width.ToInt(), height.ToInt()) }, caption);
        }

        public static Primitive AddCheckBox(Primitive caption)
        {
            return Add(new CheckBox { AutoSize = true }, caption);
        }

        public static void Move(Primitive controlName, Primitive x, Primitive y)
        {
            Find(controlName).Location = new Point(x.ToInt(), y.ToInt());
        }

        public static void SetText(Primitive controlName, Primitive text)
        {
            Find(controlName).Text = text.ToString();
        }

        public static void SetChecked(Primitive controlName, Primitive value)
        {
            ((CheckBox)Find(controlName)).Checked = Primitive.ConvertToBoolean(value);
        }

        public static Primitive GetChecked(Primitive controlName)
        {
            return Primitive.FromBoolean(((CheckBox)Find(controlName)).Checked);
        }

        // Runs the caller's subroutine subName, found regardless of case.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RegisterMouseDownEvent(Primitive controlName, Primitive subName)
        {
            MethodInfo sub = new StackFrame(1).GetMethod().DeclaringType.GetMethod(subName.ToString(),
                BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
            Find(controlName).MouseDown += (sender, e) => sub.Invoke(null, null);
        }

        static Primitive Add(Control control, Primitive text)
        {
            control.Text = text.ToString();
            control.Name = control.GetType().Name + GraphicsWindow.form.Controls.Count;
            GraphicsWindow.form.Controls.Add(control);
            return control.Name;
        }

        static Control Find(Primitive controlName)
        {
            return GraphicsWindow.form.Controls[controlName.ToString()];
        }
    }

    public static class FCDialogs
    {
        public static Primitive AskForYesNo(Primitive message)
        {
            DialogResult answer = MessageBox.Show(GraphicsWindow.form, message.ToString(), GraphicsWindow.form.Text, MessageBoxButtons.YesNo);
            return answer == DialogResult.Yes ? "Yes" : "No";
        }
    }
}
