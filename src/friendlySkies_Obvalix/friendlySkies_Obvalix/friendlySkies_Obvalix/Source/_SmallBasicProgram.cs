/*
 * Builds a fare-selection window for a flight and reacts to its controls. _Main draws two
 * pictures, creates three class check boxes, four result labels and three buttons, and registers
 * mouse-down handlers for them by name. All later work happens in those handlers, which share the
 * control handles kept in static fields. The check-box handlers untick the other two boxes. The
 * Get Fare handler reads which box is ticked and fills the result labels, Clear resets the boxes
 * and labels, and Close asks before ending the program.
 */
using Microsoft.SmallBasic.Library;
using Microsoft.SmallBasic.Library.Internal;
using FC;

internal sealed class _SmallBasicProgram
{
    /// <summary>
    /// These fields hold the image paths and control handles. They are set once in _Main and read
    /// by the handlers, so they must be assigned before any handler runs.
    /// </summary>
    static Primitive planepic;
    static Primitive mealpic;
    static Primitive lblfare;
    static Primitive chkfirst;
    static Primitive chkbclass;
    static Primitive chkeclass;
    static Primitive lblseat;
    static Primitive lblmovie;
    static Primitive lblmeal;
    static Primitive lblthankyou;
    static Primitive btngetfare;
    static Primitive btnclear;
    static Primitive btnclose;
    /// <summary>
    /// These are scratch values rewritten on every Get Fare click and then copied into the labels.
    /// The quit field holds the answer from the close dialog.
    /// </summary>
    static Primitive seatnumber;
    static Primitive meal;
    static Primitive movie;
    static Primitive thankyou;
    static Primitive quit;
    
    internal static void _Main()
    {
        SmallBasicApplication.BeginProgram();                  // MISC
        GraphicsWindow.Show();                                 // GRAPHICSWINDOW
        GraphicsWindow.Title = "Fly the Friendly Skies!";      // GRAPHICSWINDOW
        GraphicsWindow.Width = "600";                          // GRAPHICSWINDOW
        GraphicsWindow.Height = "500";                         // GRAPHICSWINDOW
        GraphicsWindow.BrushColor = "Black";                   // GRAPHICSWINDOW
        GraphicsWindow.BackgroundColor = "SkyBlue";            // GRAPHICSWINDOW
        // Images are looked up in the program's folder and drawn to the right of the controls,
        // with the meal picture directly under the plane at y 140.
        planepic = Program.Directory + "\\plane.jpg";          // PROGRAM
        GraphicsWindow.DrawResizedImage(planepic, 350, 20, 200, 120); // GRAPHICSWINDOW
        mealpic = Program.Directory + "\\meal.gif";            // PROGRAM
        GraphicsWindow.DrawResizedImage(mealpic, 350, 140, 200, 140); // GRAPHICSWINDOW
        // Each control is created with a width, a height and its text, then moved to its x and y
        // position. The returned handle is what every later call on that control uses.
        lblfare = FCControls.AddLabel(175, 25, "Select Fare Type: "); // FCCONTROLS
        FCControls.Move(lblfare, 45, 120);                     // FCCONTROLS
        chkfirst = FCControls.AddCheckBox("First class");      // FCCONTROLS
        FCControls.Move(chkfirst, 50, 150);                    // FCCONTROLS
        chkbclass = FCControls.AddCheckBox("Business class");  // FCCONTROLS
        FCControls.Move(chkbclass, 50, 170);                   // FCCONTROLS
        chkeclass = FCControls.AddCheckBox("Economy class");   // FCCONTROLS
        FCControls.Move(chkeclass, 50, 190);                   // FCCONTROLS
        FCControls.RegisterMouseDownEvent(chkfirst, "chkFirst_Click"); // FCCONTROLS
        FCControls.RegisterMouseDownEvent(chkbclass, "chkBclass_Click"); // FCCONTROLS
        FCControls.RegisterMouseDownEvent(chkeclass, "chkEclass_Click"); // FCCONTROLS
        // The result labels start empty and are filled only by the Get Fare handler. The Clear
        // handler empties them again.
        lblseat = FCControls.AddLabel(500, 25, "");            // FCCONTROLS
        FCControls.Move(lblseat, 50, 285);                     // FCCONTROLS
        lblmovie = FCControls.AddLabel(500, 25, "");           // FCCONTROLS
        FCControls.Move(lblmovie, 50, 315);                    // FCCONTROLS
        lblmeal = FCControls.AddLabel(500, 25, "");            // FCCONTROLS
        FCControls.Move(lblmeal, 50, 350);                     // FCCONTROLS
        lblthankyou = FCControls.AddLabel(400, 25, "");        // FCCONTROLS
        FCControls.Move(lblthankyou, 50, 385);                 // FCCONTROLS
        btngetfare = FCControls.AddButton(120, 50, "Get Fare Details"); // FCCONTROLS
        FCControls.Move(btngetfare, 130, 435);                 // FCCONTROLS
        btnclear = FCControls.AddButton(100, 50, "Clear");     // FCCONTROLS
        FCControls.Move(btnclear, 255, 435);                   // FCCONTROLS
        btnclose = FCControls.AddButton(100, 50, "Close");     // FCCONTROLS
        FCControls.Move(btnclose, 360, 435);                   // FCCONTROLS
        FCControls.RegisterMouseDownEvent(btngetfare, "btnGetFare_Click"); // FCCONTROLS
        FCControls.RegisterMouseDownEvent(btnclear, "btnClear_Click"); // FCCONTROLS
        FCControls.RegisterMouseDownEvent(btnclose, "btnClose_Click"); // FCCONTROLS
        TextWindow.PauseIfVisible();                           // TEXTWINDOW
        SmallBasicApplication.EndProgram();                    // MISC
    }
    
    /// <summary>
    /// Unticks the other two classes so that the fare lookup normally sees a single choice.
    /// </summary>
    internal static void chkfirst_click()
    {
        FCControls.SetChecked(chkbclass, "False");             // FCCONTROLS
        FCControls.SetChecked(chkeclass, "False");             // FCCONTROLS
    }
    
    internal static void chkbclass_click()
    {
        FCControls.SetChecked(chkfirst, "False");              // FCCONTROLS
        FCControls.SetChecked(chkeclass, "False");             // FCCONTROLS
    }
    
    internal static void chkeclass_click()
    {
        FCControls.SetChecked(chkfirst, "False");              // FCCONTROLS
        FCControls.SetChecked(chkbclass, "False");             // FCCONTROLS
    }
    
    internal static void btngetfare_click()
    {
        // This is true when any of the three boxes reports "True". With none ticked, the else
        // branch writes prompts into every label instead of fare details.
        if (Primitive.ConvertToBoolean(Primitive.op_Or(Primitive.op_Or(FCControls.GetChecked(chkfirst) == "True", FCControls.GetChecked(chkbclass) == "True"), FCControls.GetChecked(chkeclass) == "True"))) 
        {
            // If more than one box is ticked, the first match in this order wins: first class,
            // then business, then economy.
            if (Primitive.ConvertToBoolean(FCControls.GetChecked(chkfirst) == "True")) 
            {
                // GetRandomNumber(n) gives a whole number from 1 to n, so first class seats are 1
                // to 12.
                seatnumber = Math.GetRandomNumber(12);         // MATH
                meal = "Filet mignon with truffled mushroom ragout";
                movie = "Harry Potter and the Deathly Hallows, starring Daniel Radcliffe";
                thankyou = "Thakn you for flying frieldly skies. Enjoy your flight!";
            }
            else if (Primitive.ConvertToBoolean(FCControls.GetChecked(chkbclass) == "True")) 
            {
                // Business seats follow the first-class block: 1 to 18 plus 12 gives 13 to 30.
                seatnumber = Math.GetRandomNumber(18) + 12;    // MATH
                meal = "Chicken cordon bleu and a backed potato";
                movie = "Avatar, starring Sam worthington";
                thankyou = "Thakn you for flying frieldly skies. Enjoy your flight!";
            }
            else if (Primitive.ConvertToBoolean(FCControls.GetChecked(chkeclass) == "True")) 
            {
                // Economy seats start after business: 1 to 115 plus 30 gives 31 to 145.
                seatnumber = Math.GetRandomNumber(115) + 30;   // MATH
                meal = "A bag of Peanuts";
                movie = "Gigli, starring Ben Affleck";
                thankyou = "Thakn you for flying frieldly skies. Enjoy your flight!";
            }
        }
        else
        {
            seatnumber = "Please select one of the catagory";
            meal = "Please select one of the catagory";
            movie = "Please select one of the catagory";
            thankyou = "Click a catagory and have a look";
        }
        // The seat, meal and movie labels get a fixed prefix. When no class is chosen, the prompt
        // text appears after that prefix.
        FCControls.SetText(lblseat, "Your seat number is: " + seatnumber); // FCCONTROLS
        FCControls.SetText(lblmeal, "Your meal is: " + meal); // FCCONTROLS
        FCControls.SetText(lblmovie, "Your movie is: " + movie); // FCCONTROLS
        FCControls.SetText(lblthankyou, thankyou);             // FCCONTROLS
    }
    
    /// <summary>
    /// Unticks every box and empties all four result labels, returning the window to its starting
    /// state.
    /// </summary>
    internal static void btnclear_click()
    {
        FCControls.SetChecked(chkfirst, "False");              // FCCONTROLS
        FCControls.SetChecked(chkbclass, "False");             // FCCONTROLS
        FCControls.SetChecked(chkeclass, "False");             // FCCONTROLS
        FCControls.SetText(lblmovie, "");                      // FCCONTROLS
        FCControls.SetText(lblseat, "");                       // FCCONTROLS
        FCControls.SetText(lblmeal, "");                       // FCCONTROLS
        FCControls.SetText(lblthankyou, "");                   // FCCONTROLS
    }
    
    internal static void btnclose_click()
    {
        // Only an answer of "Yes" ends the program. Any other answer leaves the window open and
        // the controls working.
        quit = FCDialogs.AskForYesNo("Are you sure you want ot quit?"); // FCDIALOGS
        if (Primitive.ConvertToBoolean(quit == "Yes")) 
        {
            Program.End();                                     // PROGRAM
        }
    }
}
