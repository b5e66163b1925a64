/*
 * Runs the real program end to end. Each test starts _Main, which blocks inside Application.Run,
 * and does its checks from a one-shot Application.Idle handler that closes the window afterwards
 * so _Main can return. Controls are found by their text or by their place in the form's Controls
 * collection. Presses go through Control.OnMouseDown, so the handlers registered for MouseDown
 * run. Tests share the static window field, so they expect one graphics window at a time.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;
using Xunit;

public class JobTests
{
    static Form window;

    // Runs _Main, acts once its window is idle, then ends the program.
    static void Run(Action act)
    {
        // An exception thrown inside the message loop would not reach the test, so it is kept here
        // and asserted after _Main returns.
        Exception failure = null;
        EventHandler idle = null;
        idle = (sender, e) =>
        {
            // Unsubscribing first makes the handler run only once, even when act pumps messages
            // again, for example while a modal dialog is open.
            Application.Idle -= idle;
            // The graphics window is the only open form at this point, so it is index 0.
            window = Application.OpenForms[0];
            try
            {
                act();
            }
            catch (Exception exception)
            {
                failure = exception;
            }
            // Runs whether act passed or failed; without it Application.Run would never return and
            // the test would hang.
            Program.End();
        };
        Application.Idle += idle;
        _SmallBasicProgram._Main();
        Assert.Null(failure);
    }

    static Control Find(string text)
    {
        // Single throws when no control or several controls carry this text, so the four result
        // labels, which may all be empty, cannot be found this way.
        return window.Controls.Cast<Control>().Single(control => control.Text == text);
    }

    static CheckBox[] Classes()
    {
        return window.Controls.OfType<CheckBox>().ToArray();
    }

    // Presses a control as the mouse does.
    static void Press(string text)
    {
        // OnMouseDown is protected, so it is called through reflection; it raises MouseDown as a
        // left click would.
        typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(Find(text), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
    }

    // The seat, movie, meal and thank-you lines.
    static string[] Lines()
    {
        // Indices 4 to 7 are the four labels after the prompt label (0) and the three check boxes
        // (1 to 3), in the order the first test checks.
        return Enumerable.Range(4, 4).Select(index => window.Controls[index].Text).ToArray();
    }

    [Fact]
    public void StartOpensTheWindowWithItsControls()
    {
        Run(() =>
        {
            Assert.Equal("Fly the Friendly Skies!", window.Text);
            Assert.Equal(new System.Drawing.Size(600, 500), window.ClientSize);
            Assert.Equal(new[] { "Select Fare Type: ", "First class", "Business class", "Economy class", "", "", "", "",
                "Get Fare Details", "Clear", "Close" }, window.Controls.Cast<Control>().Select(control => control.Text));
        });
    }

    [Fact]
    public void PressingAClassUnchecksTheOtherTwo()
    {
        Run(() =>
        {
            foreach (CheckBox pressed in Classes())
            {
                // Checking every box first proves that the press unchecks the other two, rather
                // than finding them already clear.
                Array.ForEach(Classes(), box => box.Checked = true);
                Press(pressed.Text);
                Assert.All(Classes(), box => Assert.Equal(box == pressed, box.Checked));
            }
        });
    }

    [Theory]
    [InlineData("First class", 1, 12, "Harry Potter and the Deathly Hallows, starring Daniel Radcliffe", "Filet mignon with truffled mushroom ragout")]
    [InlineData("Business class", 13, 30, "Avatar, starring Sam worthington", "Chicken cordon bleu and a backed potato")]
    [InlineData("Economy class", 31, 145, "Gigli, starring Ben Affleck", "A bag of Peanuts")]
    public void GetFareDetailsGivesTheClassSeatMealAndMovie(string name, int firstSeat, int lastSeat, string movie, string meal)
    {
        Run(() =>
        {
            Press("Get Fare Details");
            // The misspelling matches the program's text, which must be equal character for
            // character.
            string please = "Please select one of the catagory";
            Assert.Equal(new[] { "Your seat number is: " + please, "Your movie is: " + please, "Your meal is: " + please,
                "Click a catagory and have a look" }, Lines());
            ((CheckBox)Find(name)).Checked = true;
            // Repeating 200 times lets the random seat land across its range. Substring(21) skips
            // "Your seat number is: ", which is 21 characters.
            for (int i = 0; i < 200; i++)
            {
                Press("Get Fare Details");
                Assert.InRange(int.Parse(Lines()[0].Substring(21)), firstSeat, lastSeat);
                Assert.Equal(new[] { "Your movie is: " + movie, "Your meal is: " + meal,
                    "Thakn you for flying frieldly skies. Enjoy your flight!" }, Lines().Skip(1));
            }
        });
    }

    [Fact]
    public void ClearUnchecksAllAndEmptiesTheLines()
    {
        Run(() =>
        {
            Array.ForEach(Classes(), box => box.Checked = true);
            Press("Get Fare Details");
            Press("Clear");
            Assert.All(Classes(), box => Assert.False(box.Checked));
            Assert.Equal(new[] { "", "", "", "" }, Lines());
        });
    }

    [Fact]
    public void CloseAsksAndEndsOnlyOnYes()
    {
        Run(() =>
        {
            // The answer is armed before Press, because Press does not return until the modal
            // question is closed.
            Answer(DialogResult.No);
            Press("Close");
            // After No the window stays open; after Yes it is closed and disposed.
            Assert.True(window.Visible);
            Answer(DialogResult.Yes);
            Press("Close");
            Assert.True(window.IsDisposed);
        });
    }

    // Answers the Yes/No question once it is open.
    static void Answer(DialogResult answer)
    {
        // The timer ticks every 50 ms, also inside a modal loop. On the first tick that finds more
        // than one open form, it disposes itself and sets DialogResult on the second form.
        Timer timer = new Timer { Interval = 50, Enabled = true };
        timer.Tick += (sender, e) =>
        {
            if (Application.OpenForms.Count > 1)
            {
                timer.Dispose();
                Application.OpenForms[1].DialogResult = answer;
            }
        };
    }
}
