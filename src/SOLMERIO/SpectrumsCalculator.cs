/*
 * Lets the user build an expression over spectra and numbers as a row of EquationElement controls
 * on the Canvas panel, and then evaluates it. Each editing handler checks the type of the selected
 * token and whether it is the last one, edits the token list, then calls UpdateCanvas, which lays
 * the row out and has UpdateInfo choose a hint. Function templates give their head, brackets and
 * commas one tick-based ID and their argument slots ID+1 to ID+3. Evaluation copies the tokens,
 * computes functions, converts to postfix and reduces it; a number is shown in place, while a
 * spectrum is handed to the owner through OnSpectrumsCalculatorEvent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace SOLMERIO
{
    /// <summary>
    /// Window that owns the token list, the selection index and the evaluation buffers. Because
    /// closing only hides it, all of this state lives as long as the instance. Spectrum buttons
    /// exist only after UpdateButtons has run, and the mouse handlers and result menu call
    /// OnSpectrumsCalculatorEvent directly, so a handler must be attached before the form is used.
    /// </summary>
    public class SpectrumsCalculator : Form
    {
        // Lang
        private string strError = "Error";
        private string strIncorrectEq = "InCorrect Equation";
        private string strReplace = "Replace S";
        private string strNewSpec = "New Spectrum";
        private string strModifOper = "Modification[Operator]";
        private string strExpDSFMO = "Expected[(|Digit|Spectrum|Function]|Modification[Operator]";
        private string strExpMSDF = "Modification[Spectrum|Digit|Function]";
        private string strExpOMSDF = "Expected[)|Operator]|Modification[Spectrum|Digit|Function]";
        private string strNoAct = "No Action";
        private string strExpO = "Expected[)|Operator]";
        private string strExpDSF = "Expected[(|Digit|Spectrum|Function]";
        private string strExpMS = "Modification[Spectrum]";
        private string strExpMD = "Modification[Digit]";


        /// <summary>
        /// Its Spectrums list is read to build the spectrum buttons and the Replace menu entries,
        /// and to resolve a signature such as "S2" to point data.
        /// </summary>
        public ASpectProject AP;

        /// <summary>
        /// Tokens in display order. The same objects are added to Canvas.Controls, so after
        /// UpdateCanvas a token's list position and its canvas position coincide.
        /// </summary>
        private List<EquationElement> Equation;
        /// <summary>
        /// Working list that CopyEquation refills on each evaluation. ComputeFunctions removes some
        /// entries and rewrites others, so the later steps never work on Equation itself.
        /// </summary>
        private List<EquationElement> EquationCopy;
        /// <summary>
        /// Index into Equation of the selected token, or -1 when Equation is empty. Every handler
        /// tests for -1 before indexing.
        /// </summary>
        private int CurrentEquationElementIdx;
        /// <summary>
        /// Hint painted in the top-right corner of Canvas. Canvas_Paint draws nothing while it is
        /// empty.
        /// </summary>
        private string Tip;

        /// <summary>
        /// Images read from embedded resources in the constructor: a background for generated
        /// spectrum buttons and the two icons that btnMode switches between.
        /// </summary>
        private Bitmap pngCalculatorButtonSpectrumBackGround;
        private Bitmap pngCalculatorButtonAbs;
        private Bitmap pngCalculatorButtonZero;

        /// <summary>
        /// Set after a numeric result is displayed, so the next editing button press first clears
        /// the display and starts a new expression.
        /// </summary>
        private bool ClrScr;
        private bool _Mode;
        /// <summary>
        /// True makes negative point results of spectrum arithmetic zero; false takes their
        /// absolute value. The setter also swaps the btnMode icon, so it may only be set once
        /// InitializeComponent has created btnMode.
        /// </summary>
        private bool Mode
        {
            get
            {
                return _Mode;
            }
            set
            {
                _Mode = value;
                if (_Mode == true)
                {
                    btnMode.BackgroundImage = pngCalculatorButtonZero;
                }
                else
                {
                    btnMode.BackgroundImage = pngCalculatorButtonAbs;
                }
            }
        }

        /// <summary>
        /// Operator and bracket stack used only inside TranslateEquationToPostfixNotation, which
        /// clears it at the start.
        /// </summary>
        private Stack<EquationElement> TempStack;
        /// <summary>
        /// Output of the postfix conversion. ComputePostfixNotation shrinks it in place to one
        /// element, and tsmiResult_Click later reads that element's value. It must therefore keep
        /// its content between btnEqual_Click and the user's menu choice.
        /// </summary>
        private List<EquationElement> PostfixNotation;

        /// <summary>
        /// Raised with HighLightSpectrum on mouse enter and leave over spectrum buttons, and with
        /// CreateNewSpectrum or UpdateExistingSpectrum from the result menu.
        /// </summary>
        public event OnSpectrumsCalculatorEventHandler OnSpectrumsCalculatorEvent;

        /// <summary>
        /// Creates the designer controls, empties the token state, loads the images and sets Mode
        /// to true last.
        /// </summary>
        public SpectrumsCalculator(ASpectProject AP)
        {
            InitializeComponent();

            this.AP = AP;
            this.Equation = new List<EquationElement>();
            this.PostfixNotation = new List<EquationElement>();
            this.TempStack = new Stack<EquationElement>();
            this.CurrentEquationElementIdx = -1;
            Tip = string.Empty;

            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SOLMERIO.Resources.CalculatorButtonSpectrumBackGround.png");
            pngCalculatorButtonSpectrumBackGround = new Bitmap(stream);

            stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SOLMERIO.Resources.CalculatorButtonAbs.png");
            pngCalculatorButtonAbs = new Bitmap(stream);

            stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SOLMERIO.Resources.CalculatorButtonZero.png");
            pngCalculatorButtonZero = new Bitmap(stream);

            ClrScr = false;
            // Comes after the bitmaps are loaded, because the setter assigns one of them to
            // btnMode.
            Mode = true;
        }

        /// <summary>
        /// Shared by every generated spectrum button. The button Text, such as "S2", becomes the
        /// token signature, and what happens depends on the type of the selected token.
        /// </summary>
        private void btnSpectrum_Click(object sender, EventArgs e)
        {
            // After a displayed numeric result, the previous expression is discarded and this
            // press starts a new one.
            if (ClrScr == true)
            {
                btnClear_Click(null, new EventArgs());
            }

            // The tick count serves as the token ID. Only function templates rely on related IDs;
            // a single token just needs one of its own.
            long ID = DateTime.Now.Ticks;
            Button btnSpectrum = sender as Button;

            // With an empty expression the spectrum becomes the first token and is selected.
            if (CurrentEquationElementIdx == -1)
            {
                EquationElement ee = new EquationElement(btnSpectrum.Text, EquationElementType.Spectrum, ID);
                ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
                ee.Selected = true;
                Equation.Add(ee);

                CurrentEquationElementIdx = 0;
            }
            else
            {
                switch (Equation[CurrentEquationElementIdx].Type)
                {
                    // A selected spectrum, or a function's argument slot, takes the new name in
                    // place. For a slot the text later becomes the argument that GetFunctionResult
                    // reads.
                    case EquationElementType.Spectrum:
                    case EquationElementType.ArgumentSpectrum:
                        {
                            Equation[CurrentEquationElementIdx].Signature = btnSpectrum.Text;
                            break;
                        }
                    case EquationElementType.Numeric:
                        {
                            // A selected number is turned into a spectrum token in place, keeping
                            // its ID and position.
                            Equation[CurrentEquationElementIdx].Type = EquationElementType.Spectrum;
                            Equation[CurrentEquationElementIdx].Signature = btnSpectrum.Text;
                            break;
                        }
                    case EquationElementType.Operator:
                    case EquationElementType.OpeningBracket:
                        {
                            // After an operator or an opening bracket, a spectrum is appended only
                            // when that token is the last one; a selection in the middle of the
                            // row changes nothing.
                            if (CurrentEquationElementIdx == Equation.Count - 1)
                            {
                                EquationElement ee = new EquationElement(btnSpectrum.Text, EquationElementType.Spectrum, ID);
                                ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
                                ee.Selected = true;
                                Equation.Add(ee);

                                CurrentEquationElementIdx = Equation.Count - 1;
                            }
                            break;
                        }
                    case EquationElementType.Function:
                    case EquationElementType.FunctionOpeningBracket:
                    case EquationElementType.FunctionClosingBracket:
                    case EquationElementType.Comma:
                        {
                            // Selecting any fixed part of a template replaces the whole template.
                            // The head is found through the shared ID, the group is deleted, and
                            // the new token goes to the head's position. Example: in S0 + Cut ( _
                            // , _ ) with the comma selected, StartIdx is 2 and deletion leaves S0
                            // +. Since Count is 2, the spectrum is added at the end and becomes
                            // index 2.
                            int StartIdx = this.ElementIdToStartIdx(Equation[CurrentEquationElementIdx].ID);
                            if (StartIdx != -1)
                            {
                                EquationElement ee = new EquationElement(btnSpectrum.Text, EquationElementType.Spectrum, ID);
                                ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
                                ee.Selected = true;
                                DeleteFunction(Equation[CurrentEquationElementIdx].ID);
                                // A count of 0 means the template was the whole expression.
                                if (Equation.Count == 0)
                                {
                                    Equation.Add(ee);
                                }
                                else if (StartIdx < Equation.Count)
                                {
                                    Equation.Insert(StartIdx, ee);
                                }
                                else
                                {
                                    Equation.Add(ee);
                                }

                                CurrentEquationElementIdx = StartIdx;
                            }
                            break;
                        }
                }
            }

            UpdateCanvas();
        }

        /// <summary>
        /// Clears the highlight on the Spectrum object held in the button Tag and notifies the
        /// owner, passing 1 as the event value and null as sender.
        /// </summary>
        private void btnSpectrum_MouseLeave(object sender, EventArgs e)
        {
            Button btnSpectrum = sender as Button;
            Spectrum spectrum = (Spectrum)btnSpectrum.Tag;
            spectrum.IsHighlighted = false;

            SpectrumsCalculatorEventArgs scea = new SpectrumsCalculatorEventArgs(SpectrumsCalculatorEventType.HighLightSpectrum, 1);
            OnSpectrumsCalculatorEvent(null, scea);
        }

        /// <summary>
        /// Sets the highlight on the Spectrum in the button Tag and notifies the owner, passing 0
        /// as the event value and null as sender.
        /// </summary>
        private void btnSpectrum_MouseEnter(object sender, EventArgs e)
        {
            Button btnSpectrum = sender as Button;
            Spectrum spectrum = (Spectrum)btnSpectrum.Tag;
            spectrum.IsHighlighted = true;

            SpectrumsCalculatorEventArgs scea = new SpectrumsCalculatorEventArgs(SpectrumsCalculatorEventType.HighLightSpectrum, 0);
            OnSpectrumsCalculatorEvent(null, scea);
        }

        /// <summary>
        /// Handles the ten digit buttons. The button Text is appended to, or replaces, the selected
        /// token under the same selection rules as btnSpectrum_Click.
        /// </summary>
        private void btnNumeric_Click(object sender, EventArgs e)
        {
            if (ClrScr == true)
            {
                btnClear_Click(null, new EventArgs());
            }

            long ID = DateTime.Now.Ticks;
            Button btnNumeric = sender as Button;

            if (CurrentEquationElementIdx == -1)
            {
                EquationElement ee = new EquationElement(btnNumeric.Text, EquationElementType.Numeric, ID);
                ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
                ee.Selected = true;
                Equation.Add(ee);

                CurrentEquationElementIdx = 0;
            }
            else
            {
                switch (Equation[CurrentEquationElementIdx].Type)
                {
                    case EquationElementType.Numeric:
                    case EquationElementType.ArgumentNumeric:
                        {
                            // Digits accumulate in the signature, so pressing 1 then 2 gives "12".
                            // Parsing waits until evaluation.
                            Equation[CurrentEquationElementIdx].Signature += btnNumeric.Text;
                            break;
                        }
                    case EquationElementType.Spectrum:
                        {
                            // A selected spectrum is turned into a number in place.
                            Equation[CurrentEquationElementIdx].Type = EquationElementType.Numeric;
                            Equation[CurrentEquationElementIdx].Signature = btnNumeric.Text;
                            break;
                        }
                    case EquationElementType.Operator:
                    case EquationElementType.OpeningBracket:
                        {
                            // A number is appended after an operator or opening bracket only at
                            // the end of the row.
                            if (CurrentEquationElementIdx == Equation.Count - 1)
                            {
                                EquationElement ee = new EquationElement(btnNumeric.Text, EquationElementType.Numeric, ID);
                                ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
                                ee.Selected = true;
                                Equation.Add(ee);

                                CurrentEquationElementIdx = Equation.Count - 1;
                            }
                            break;
                        }
                    case EquationElementType.Function:
                    case EquationElementType.FunctionOpeningBracket:
                    case EquationElementType.FunctionClosingBracket:
                    case EquationElementType.Comma:
                        {
                            // Same template replacement as in btnSpectrum_Click, with a numeric
                            // token.
                            int StartIdx = this.ElementIdToStartIdx(Equation[CurrentEquationElementIdx].ID);
                            if (StartIdx != -1)
                            {
                                EquationElement ee = new EquationElement(btnNumeric.Text, EquationElementType.Numeric, ID);
                                ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
                                ee.Selected = true;
                                DeleteFunction(Equation[CurrentEquationElementIdx].ID);
                                if (Equation.Count == 0)
                                {
                                    Equation.Add(ee);
                                }
                                else if (StartIdx < Equation.Count)
                                {
                                    Equation.Insert(StartIdx, ee);
                                }
                                else
                                {
                                    Equation.Add(ee);
                                }

                                CurrentEquationElementIdx = StartIdx;
                            }
                            break;
                        }
                }
            }

            UpdateCanvas();
        }

        /// <summary>
        /// Handles the four operator buttons. The button Text becomes the signature that
        /// GetOperatorPriority and ComputeExpression switch on.
        /// </summary>
        private void btnOperator_Click(object sender, EventArgs e)
        {
            if (ClrScr == true)
            {
                btnClear_Click(null, new EventArgs());
            }

            long ID = DateTime.Now.Ticks;
            Button btnOperator = sender as Button;

            // An empty expression is left as it is.
            if (CurrentEquationElementIdx != -1)
            {
                switch (Equation[CurrentEquationElementIdx].Type)
                {
                    // A comma ignores operators. So do types absent from this switch, among them
                    // the argument slots, the function head and opening brackets.
                    case EquationElementType.Comma:
                        {
                            break;
                        }
                    case EquationElementType.Operator:
                        {
                            // Pressing another operator while one is selected swaps it, so two
                            // operators never stand side by side.
                            Equation[CurrentEquationElementIdx].Signature = btnOperator.Text;
                            break;
                        }
                    case EquationElementType.Spectrum:
                    case EquationElementType.Numeric:
                    case EquationElementType.ClosingBracket:
                    case EquationElementType.FunctionClosingBracket:
                        {
                            // An operator follows an operand or a closing bracket only at the end
                            // of the row.
                            if (CurrentEquationElementIdx == Equation.Count - 1)
                            {
                                EquationElement ee = new EquationElement(btnOperator.Text, EquationElementType.Operator, ID);
                                ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
                                ee.Selected = true;
                                Equation.Add(ee);

                                CurrentEquationElementIdx = Equation.Count - 1;
                            }
                            break;
                        }
                }
            }

            UpdateCanvas();
        }

        /// <summary>
        /// Adds a decimal point to the selected number. The point is "." to match the en-US parsing
        /// in ConvertSignatureToValue.
        /// </summary>
        private void btnComma_Click(object sender, EventArgs e)
        {
            if (ClrScr == true)
            {
                btnClear_Click(null, new EventArgs());
            }

            if (CurrentEquationElementIdx == -1)
            {
                return;
            }

            switch (Equation[CurrentEquationElementIdx].Type)
            {
                case EquationElementType.Numeric:
                case EquationElementType.ArgumentNumeric:
                    {
                        // The point is added once and never to an empty signature: "12" becomes
                        // "12.", while a second press or an emptied number changes nothing.
                        if (Equation[CurrentEquationElementIdx].Signature.Contains(".") == false && Equation[CurrentEquationElementIdx].Signature != string.Empty)
                        {
                            Equation[CurrentEquationElementIdx].Signature += ".";
                        }
                        break;
                    }
                case EquationElementType.Spectrum:
                    {
                        break;
                    }
            }

            UpdateCanvas();
        }

        /// <summary>
        /// Backspace for numbers only: it drops the last character of a Numeric or ArgumentNumeric
        /// signature. It never removes tokens, spectra included.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (ClrScr == true)
            {
                btnClear_Click(null, new EventArgs());
            }

            if (CurrentEquationElementIdx == -1)
            {
                return;
            }

            switch (Equation[CurrentEquationElementIdx].Type)
            {
                case EquationElementType.Numeric:
                case EquationElementType.ArgumentNumeric:
                {
                    if (Equation[CurrentEquationElementIdx].Signature != string.Empty)
                    {
                        // Removing the last digit leaves the token with an empty signature. At
                        // evaluation that signature fails to parse, ConvertSignatureToValue
                        // returns NaN, and the error box appears.
                        Equation[CurrentEquationElementIdx].Signature = Equation[CurrentEquationElementIdx].Signature.Substring(0, Equation[CurrentEquationElementIdx].Signature.Length - 1);
                    }
                    break;
                }
                case EquationElementType.Spectrum:
                {
                    break;
                }
            }

            UpdateCanvas();
        }

        /// <summary>
        /// Resets the expression and the display. Other handlers also call it with a null sender.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            ClrScr = false;
            Equation.Clear();
            CurrentEquationElementIdx = -1;
            // The controls are copied into an array first, because disposing a control removes it
            // from Canvas.Controls and would change the collection during the loop.
            foreach (Control ctrl in this.Canvas.Controls.Cast<Control>().ToArray())
            {
                ctrl.Dispose();
            }
            this.Canvas.Controls.Clear();
            Tip = String.Empty;
            // Forces Canvas_Paint to run so the old hint disappears.
            Canvas.Invalidate();
        }

        /// <summary>
        /// An opening bracket may start an expression, or follow an operator or another opening
        /// bracket at the end of the row.
        /// </summary>
        private void btnOpeningBracket_Click(object sender, EventArgs e)
        {
            if (ClrScr == true)
            {
                btnClear_Click(null, new EventArgs());
            }

            long ID = DateTime.Now.Ticks;

            if (CurrentEquationElementIdx == -1)
            {
                EquationElement ee = new EquationElement("(", EquationElementType.OpeningBracket, ID);
                ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
                ee.Selected = true;
                Equation.Add(ee);

                CurrentEquationElementIdx = 0;
            }
            else
            {
                switch (Equation[CurrentEquationElementIdx].Type)
                {
                    // After an operand, a closing bracket, a function head or an argument slot,
                    // the bracket is ignored.
                    case EquationElementType.Spectrum:
                    case EquationElementType.Numeric:
                    case EquationElementType.ClosingBracket:
                    case EquationElementType.Function:
                    case EquationElementType.ArgumentSpectrum:
                    case EquationElementType.ArgumentNumeric:
                        {
                            break;
                        }
                    case EquationElementType.Operator:
                    case EquationElementType.OpeningBracket:
                        {
                            if (CurrentEquationElementIdx == Equation.Count - 1)
                            {
                                EquationElement ee = new EquationElement("(", EquationElementType.OpeningBracket, ID);
                                ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
                                ee.Selected = true;
                                Equation.Add(ee);

                                CurrentEquationElementIdx = Equation.Count - 1;
                            }
                            break;
                        }
                }
            }

            UpdateCanvas();
        }

        /// <summary>
        /// A closing bracket is allowed only at the end, after an operand or another closing
        /// bracket. Whether it has a matching opening bracket is checked only at evaluation, in
        /// TranslateEquationToPostfixNotation.
        /// </summary>
        private void btnClosingBrackets_Click(object sender, EventArgs e)
        {
            if (ClrScr == true)
            {
                btnClear_Click(null, new EventArgs());
            }

            long ID = DateTime.Now.Ticks;

            if (CurrentEquationElementIdx != -1)
            {
                switch (Equation[CurrentEquationElementIdx].Type)
                {
                    case EquationElementType.Spectrum:
                    case EquationElementType.Numeric:
                    case EquationElementType.ClosingBracket:
                    case EquationElementType.FunctionClosingBracket:
                        {
                            if (CurrentEquationElementIdx == Equation.Count - 1)
                            {
                                EquationElement ee = new EquationElement(")", EquationElementType.ClosingBracket, ID);
                                ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
                                ee.Selected = true;
                                Equation.Add(ee);

                                CurrentEquationElementIdx = Equation.Count - 1;
                            }
                            break;
                        }
                }
            }

            UpdateCanvas();
        }

        /// <summary>
        /// Builds the template Cut ( spectrum , number ) and hands it to InsertFunction. The head,
        /// both brackets and the comma share ID, so UpdateCanvas selects them as one group; the
        /// spectrum slot has ID+1 and the number slot ID+2, so each can be selected alone.
        /// GetFunctionResult reads the slots at head index plus 2 and plus 4, so the order of these
        /// additions is fixed.
        /// </summary>
        private void btnCut_Click(object sender, EventArgs e)
        {
            if (ClrScr == true)
            {
                btnClear_Click(null, new EventArgs());
            }

            long ID = DateTime.Now.Ticks;
            List<EquationElement> EquationFunction = new List<EquationElement>();
            EquationElement ee = new EquationElement("Cut", EquationElementType.Function, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement("(", EquationElementType.FunctionOpeningBracket, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentSpectrum, ID + 1);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(",", EquationElementType.Comma, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentNumeric, ID + 2);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(")", EquationElementType.FunctionClosingBracket, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);

            InsertFunction(EquationFunction);
        }

        /// <summary>
        /// The Norm template has a single spectrum slot, Norm ( spectrum ), so DeleteFunction finds
        /// only ID and ID+1 here.
        /// </summary>
        private void btnNorma_Click(object sender, EventArgs e)
        {
            if (ClrScr == true)
            {
                btnClear_Click(null, new EventArgs());
            }

            long ID = DateTime.Now.Ticks;
            List<EquationElement> EquationFunction = new List<EquationElement>();
            EquationElement ee = new EquationElement("Norm", EquationElementType.Function, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement("(", EquationElementType.FunctionOpeningBracket, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentSpectrum, ID + 1);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(")", EquationElementType.FunctionClosingBracket, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);

            InsertFunction(EquationFunction);
        }

        /// <summary>
        /// The Shift template has the same layout as Cut: spectrum slot at head plus 2, number slot
        /// at head plus 4.
        /// </summary>
        private void btnShift_Click(object sender, EventArgs e)
        {
            if (ClrScr == true)
            {
                btnClear_Click(null, new EventArgs());
            }

            long ID = DateTime.Now.Ticks;
            List<EquationElement> EquationFunction = new List<EquationElement>();
            EquationElement ee = new EquationElement("Shift", EquationElementType.Function, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement("(", EquationElementType.FunctionOpeningBracket, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentSpectrum, ID + 1);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(",", EquationElementType.Comma, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentNumeric, ID + 2);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(")", EquationElementType.FunctionClosingBracket, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);

            InsertFunction(EquationFunction);
        }

        /// <summary>
        /// The Spline template, reached from btnFilter, has the same two-slot layout as Cut.
        /// </summary>
        private void btnSplineFilter_Click(object sender, EventArgs e)
        {
            if (ClrScr == true)
            {
                btnClear_Click(null, new EventArgs());
            }

            long ID = DateTime.Now.Ticks;
            List<EquationElement> EquationFunction = new List<EquationElement>();
            EquationElement ee = new EquationElement("Spline", EquationElementType.Function, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement("(", EquationElementType.FunctionOpeningBracket, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentSpectrum, ID + 1);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(",", EquationElementType.Comma, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentNumeric, ID + 2);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(")", EquationElementType.FunctionClosingBracket, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);

            InsertFunction(EquationFunction);
        }

        /// <summary>
        /// The Aver template has three slots: the spectrum at head plus 2 (ID+1) and numbers at
        /// head plus 4 (ID+2) and plus 6 (ID+3). ID+3 is the highest offset that DeleteFunction
        /// removes.
        /// </summary>
        private void btnAverage_Click(object sender, EventArgs e)
        {
            if (ClrScr == true)
            {
                btnClear_Click(null, new EventArgs());
            }

            long ID = DateTime.Now.Ticks;
            List<EquationElement> EquationFunction = new List<EquationElement>();
            EquationElement ee = new EquationElement("Aver", EquationElementType.Function, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement("(", EquationElementType.FunctionOpeningBracket, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentSpectrum, ID + 1);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(",", EquationElementType.Comma, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentNumeric, ID + 2);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(",", EquationElementType.Comma, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentNumeric, ID + 3);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(")", EquationElementType.FunctionClosingBracket, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);

            InsertFunction(EquationFunction);
        }

        /// <summary>
        /// The Max template has the same three-slot layout as Aver.
        /// </summary>
        private void btnMax_Click(object sender, EventArgs e)
        {
            if (ClrScr == true)
            {
                btnClear_Click(null, new EventArgs());
            }

            long ID = DateTime.Now.Ticks;
            List<EquationElement> EquationFunction = new List<EquationElement>();
            EquationElement ee = new EquationElement("Max", EquationElementType.Function, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement("(", EquationElementType.FunctionOpeningBracket, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentSpectrum, ID + 1);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(",", EquationElementType.Comma, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentNumeric, ID + 2);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(",", EquationElementType.Comma, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentNumeric, ID + 3);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(")", EquationElementType.FunctionClosingBracket, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);

            InsertFunction(EquationFunction);
        }

        /// <summary>
        /// The Min template has the same three-slot layout as Aver.
        /// </summary>
        private void btnMin_Click(object sender, EventArgs e)
        {
            if (ClrScr == true)
            {
                btnClear_Click(null, new EventArgs());
            }

            long ID = DateTime.Now.Ticks;
            List<EquationElement> EquationFunction = new List<EquationElement>();
            EquationElement ee = new EquationElement("Min", EquationElementType.Function, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement("(", EquationElementType.FunctionOpeningBracket, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentSpectrum, ID + 1);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(",", EquationElementType.Comma, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentNumeric, ID + 2);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(",", EquationElementType.Comma, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentNumeric, ID + 3);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(")", EquationElementType.FunctionClosingBracket, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);

            InsertFunction(EquationFunction);
        }

        /// <summary>
        /// The Sum template has the same three-slot layout as Aver and is evaluated with
        /// Calculation.Summa.
        /// </summary>
        private void btnSum_Click(object sender, EventArgs e)
        {
            if (ClrScr == true)
            {
                btnClear_Click(null, new EventArgs());
            }

            long ID = DateTime.Now.Ticks;
            List<EquationElement> EquationFunction = new List<EquationElement>();
            EquationElement ee = new EquationElement("Sum", EquationElementType.Function, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement("(", EquationElementType.FunctionOpeningBracket, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentSpectrum, ID + 1);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(",", EquationElementType.Comma, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentNumeric, ID + 2);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(",", EquationElementType.Comma, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentNumeric, ID + 3);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(")", EquationElementType.FunctionClosingBracket, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);

            InsertFunction(EquationFunction);
        }

        /// <summary>
        /// The PSum template has the same three-slot layout as Aver and is evaluated with
        /// Calculation.PeakSum.
        /// </summary>
        private void btnPSum_Click(object sender, EventArgs e)
        {
            if (ClrScr == true)
            {
                btnClear_Click(null, new EventArgs());
            }

            long ID = DateTime.Now.Ticks;
            List<EquationElement> EquationFunction = new List<EquationElement>();
            EquationElement ee = new EquationElement("PSum", EquationElementType.Function, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement("(", EquationElementType.FunctionOpeningBracket, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentSpectrum, ID + 1);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(",", EquationElementType.Comma, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentNumeric, ID + 2);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(",", EquationElementType.Comma, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(string.Empty, EquationElementType.ArgumentNumeric, ID + 3);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);
            ee = new EquationElement(")", EquationElementType.FunctionClosingBracket, ID);
            ee.OnChanged += new EquationElementEventHandler(EquationElement_OnChanged);
            EquationFunction.Add(ee);

            InsertFunction(EquationFunction);
        }

        /// <summary>
        /// Places a function template relative to the selected token, following the same rules as
        /// for a single operand, then redraws. The list passed in may itself become Equation.
        /// </summary>
        private void InsertFunction(List<EquationElement> lee)
        {
            if (CurrentEquationElementIdx == -1)
            {
                // With an empty expression, the template list becomes Equation and its last
                // element, the closing bracket, is selected.
                Equation = lee;
                CurrentEquationElementIdx = Equation.Count - 1;
            }
            else
            {
                switch (Equation[CurrentEquationElementIdx].Type)
                {
                    case EquationElementType.Spectrum:
                    case EquationElementType.Numeric:
                        {
                            // A sole operand is replaced by the template outright.
                            if (Equation.Count == 1)
                            {
                                Equation = lee;
                                CurrentEquationElementIdx = Equation.Count - 1;
                            }
                            else
                            {
                                // An operand elsewhere is removed and the template takes its
                                // place. Example: in S0 + S1 * 2 with S1 selected at index 2, the
                                // template is inserted at 2 and the selection stays on index 2,
                                // now the function head. In S0 + S1 with S1 last, the template is
                                // appended and the selection moves to its closing bracket.
                                Equation.RemoveAt(CurrentEquationElementIdx);
                                if (CurrentEquationElementIdx < Equation.Count)
                                {
                                    Equation.InsertRange(CurrentEquationElementIdx, lee);
                                }
                                else
                                {
                                    Equation.AddRange(lee);
                                    CurrentEquationElementIdx = Equation.Count - 1;
                                }
                            }
                            break;
                        }
                    case EquationElementType.Operator:
                    case EquationElementType.OpeningBracket:
                        {
                            // After an operator or an opening bracket, the template is appended
                            // only at the end of the row.
                            if (CurrentEquationElementIdx == Equation.Count - 1)
                            {
                                Equation.AddRange(lee);
                                CurrentEquationElementIdx = Equation.Count - 1;
                            }
                            break;
                        }
                    case EquationElementType.Function:
                    case EquationElementType.FunctionOpeningBracket:
                    case EquationElementType.FunctionClosingBracket:
                    case EquationElementType.Comma:
                    {
                        // A selected template is swapped for the new one at the same position, and
                        // the new head is selected. If the old template was the whole expression,
                        // StartIdx was 0 and the new list becomes Equation.
                        int StartIdx = this.ElementIdToStartIdx(Equation[CurrentEquationElementIdx].ID);
                        if (StartIdx != -1)
                        {
                            DeleteFunction(Equation[CurrentEquationElementIdx].ID);
                            if (Equation.Count == 0)
                            {
                                Equation = lee;
                            }
                            else if (StartIdx < Equation.Count)
                            {
                                Equation.InsertRange(StartIdx, lee);
                            }
                            else
                            {
                                Equation.AddRange(lee);
                            }

                            CurrentEquationElementIdx = StartIdx;
                        }
                        break;
                    }
                }
            }

            UpdateCanvas();
        }

        /// <summary>
        /// Removes every token whose ID is p, p+1, p+2 or p+3. That covers a template's head,
        /// brackets and commas plus up to three argument slots. Matches are collected first because
        /// removing from Equation inside a foreach over it would throw.
        /// </summary>
        private void DeleteFunction(long p)
        {
            List<EquationElement> lee = new List<EquationElement>();
            foreach (var item in Equation)
            {
                if (item.ID == p || item.ID == p + 1 || item.ID == p + 2 || item.ID == p + 3)
                {
                    lee.Add(item);
                }
            }

            foreach (var item in lee)
            {
                Equation.Remove(item);
            }
        }

        /// <summary>
        /// Returns the index of the Function head carrying ID p, or -1. Brackets and commas share
        /// that ID but fail the type test, so a selection on any of them maps back to the head.
        /// </summary>
        private int ElementIdToStartIdx(long p)
        {
            for (int i = 0; i < Equation.Count; i++)
            {
                if (Equation[i].Type == EquationElementType.Function && Equation[i].ID == p)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Recomputes selection flags and positions, and puts every token back on Canvas
        /// right-aligned. With no selection it returns and leaves clearing to btnClear_Click.
        /// </summary>
        private void UpdateCanvas()
        {
            if (CurrentEquationElementIdx == -1)
            {
                return;
            }

            // Controls are only detached here, not disposed, because the same token objects are
            // added back below.
            this.Canvas.Controls.Clear();

            int Location = 0;
            int Idx = 0;
            // Tokens that share the selected token's ID are selected too, which marks a whole
            // template when its head, a bracket or its comma is selected. An argument slot has its
            // own ID and is marked alone.
            long FID = Equation[CurrentEquationElementIdx].ID;
            foreach (var item in Equation)
            {
                if (CurrentEquationElementIdx == Idx || item.ID == FID)
                {
                    item.Selected = true;
                }
                else
                {
                    item.Selected = false;
                }
                Location += item.Width;
                Idx++;
            }

            // The start x is chosen so the row ends 4 pixels from the right edge. Example: a
            // Canvas width of 300 and token widths of 20, 10 and 20 give a total of 50, so the
            // tokens sit at x 246, 266 and 276.
            Location = this.Canvas.Width - Location - 4;

            foreach (var item in Equation)
            {
                // Each token is bottom-aligned with a 4 pixel margin.
                item.Location = new Point(Location, this.Canvas.Height - item.Height - 4);
                item.Visible = true;
                item.BringToFront();
                this.Canvas.Controls.Add(item);
                Location += item.Width;
            }

            UpdateInfo();
        }



        /// <summary>
        /// Rebuilds the spectrum buttons from AP.Spectrums. It has to run before spectra can be
        /// entered and again whenever that list changes.
        /// </summary>
        public void UpdateButtons()
        {
            List<Control> cL = new List<Control>();
            foreach (Control ctrl in this.Controls)
            {
                // Spectrum buttons are recognized by name. They are collected first and removed
                // afterwards, since removing inside the foreach would alter this.Controls during
                // enumeration.
                if (ctrl.Name.Contains("btnSpectrum"))
                {
                    cL.Add(ctrl);
                }
            }

            foreach (var ctrl in cL)
            {
                this.Controls.Remove(ctrl);
                // Each generated button gets its own Font, which is disposed together with the
                // button.
                ctrl.Font.Dispose();
                ctrl.Dispose();
            }

            // The buttons form a three-column grid starting at (12, 88), with 46 pixel columns and
            // 36 pixel rows; for i = 4 the button lands in column 1, row 1, at (58, 124). Its Text
            // "S" plus the index is the signature ConvertSignatureToSpectrum resolves later, and
            // Tag holds the Spectrum the highlight handlers use.
            for (int i = 0; i < AP.Spectrums.Count; i++)
            {
                Button btnSpectrum = new Button()
                {
                    Name = "btnSpectrum" + i.ToString(),
                    Text = "S" + i.ToString(),
                    Tag = AP.Spectrums[i],
                    Size = new Size(40, 30),
                    Location = new Point(12 + i % 3 * 46, 88 + i / 3 * 36),
                    BackColor = Color.FromArgb(82, 89, 98),
                    BackgroundImage = pngCalculatorButtonSpectrumBackGround,
                    FlatStyle = FlatStyle.Flat,
                    FlatAppearance = { BorderSize = 0 },
                    Font = new Font("Tahoma", 10, FontStyle.Regular),
                    ForeColor = Color.White,
                    Visible = true
                };
                // Click goes to btnSpectrum_Click and the mouse events to the highlight handlers.
                // Setting Parent adds the button to this.Controls.
                btnSpectrum.Click += new EventHandler(btnSpectrum_Click);
                btnSpectrum.MouseEnter += new EventHandler(btnSpectrum_MouseEnter);
                btnSpectrum.MouseLeave += new EventHandler(btnSpectrum_MouseLeave);
                btnSpectrum.Parent = this;
            }
        }

        /// <summary>
        /// Chooses the hint from the selected token's type and whether it is last, then repaints
        /// Canvas. It requires CurrentEquationElementIdx to point into Equation.
        /// </summary>
        private void UpdateInfo()
        {
            EquationElementType eType = Equation[CurrentEquationElementIdx].Type;
            bool isLast = false;
            if (CurrentEquationElementIdx == Equation.Count - 1)
            {
                isLast = true;
            }


            // The Result type has no case, so for a displayed result Tip keeps the value
            // btnEqual_Click set before redrawing.
            switch (eType)
            {
                case EquationElementType.ArgumentNumeric:
                    {
                        Tip = strExpMD;
                        break;
                    }
                case EquationElementType.ArgumentSpectrum:
                    {
                        Tip = strExpMS;
                        break;
                    }
                case EquationElementType.Function:
                case EquationElementType.FunctionOpeningBracket:
                case EquationElementType.Comma:
                    {
                        Tip = strExpMSDF;
                        break;
                    }
                case EquationElementType.Numeric:
                {
                    // Operator and closing bracket buttons append only after the last token, so in
                    // the middle of the row the hint offers modification only.
                    if (isLast)
                    {
                        Tip = strExpOMSDF;
                    }
                    else
                    {
                        Tip = strExpMSDF;
                    }
                    break;
                }
                case EquationElementType.Spectrum:
                {
                    if (isLast)
                    {
                        Tip = strExpOMSDF;
                    }
                    else
                    {
                        Tip = strExpMSDF;
                    }
                    break;
                }
                // Every handler that acts on a bracket appends only at the end, so a bracket in
                // the middle of the row allows no action.
                case EquationElementType.OpeningBracket:
                {
                    if (isLast)
                    {
                        Tip = strExpDSF;
                    }
                    else
                    {
                        Tip = strNoAct;
                    }
                    break;
                }
                case EquationElementType.ClosingBracket:
                {
                    if (isLast)
                    {
                        Tip = strExpO;
                    }
                    else
                    {
                        Tip = strNoAct;
                    }
                    break;
                }
                case EquationElementType.FunctionClosingBracket:
                {
                    if (isLast)
                    {
                        Tip = strExpOMSDF;
                    }
                    else
                    {
                        Tip = strExpMSDF;
                    }
                    break;
                }
                // An operator in the middle of the row can only be swapped for another operator.
                case EquationElementType.Operator:
                {
                    if (isLast)
                    {
                        Tip = strExpDSFMO;
                    }
                    else
                    {
                        Tip = strModifOper;
                    }
                    break;
                }
            }

            Canvas.Invalidate();
        }

        /// <summary>
        /// Handles clicks on tokens: the clicked token becomes the selection and the hint is
        /// updated. While a numeric result is displayed, a click only clears the display.
        /// </summary>
        private void EquationElement_OnChanged(object sender, EquationElementEventArgs eeea)
        {
            if (ClrScr == true)
            {
                btnClear_Click(null, new EventArgs());
                return;
            }

            switch (eeea.EventTypeInstance)
            {
                case EventType.Click:
                {
                    int i = 0;
                    // Every token whose ID equals eeea.ElementID is selected. A click on any fixed
                    // part of a template therefore marks its head, brackets and commas, and the
                    // index ends on the last of them, the closing bracket. The counter i equals
                    // the Equation index because UpdateCanvas adds the tokens to Canvas.Controls
                    // one by one in Equation order.
                    foreach (EquationElement ctrl in this.Canvas.Controls)
                    {
                        if (ctrl.ID == eeea.ElementID)
                        {
                            ctrl.Selected = true;
                            this.CurrentEquationElementIdx = i;
                        }
                        else
                        {
                            ctrl.Selected = false;
                        }
                        i++;
                    }

                    UpdateInfo();
                    break;
                }
            }
        }

        /// <summary>
        /// Draws the hint in gray at the top of Canvas, 4 pixels from the right edge and 2 from the
        /// top. The font is created and disposed on every paint.
        /// </summary>
        private void Canvas_Paint(object sender, PaintEventArgs e)
        {
            if (Tip == string.Empty)
            {
                return;
            }

            Graphics g = e.Graphics;

            Font fnt = new Font("Tahoma", 8, FontStyle.Regular);
            SizeF size = g.MeasureString(Tip, fnt);

            g.DrawString(Tip, fnt, Brushes.Gray, this.Canvas.Width - size.Width - 4,  2);
            fnt.Dispose();
        }

        /// <summary>
        /// Closing is cancelled and the window hidden, so the instance, its expression and its
        /// buttons stay available to be shown again.
        /// </summary>
        private void SpectrumsCalculator_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();
            e.Cancel = true;
        }

        /// <summary>
        /// Runs the evaluation pipeline. The order matters because each step consumes the previous
        /// step's output: EquationCopy, then the functions folded into it, then PostfixNotation.
        /// Any failing step shows the localized error and stops.
        /// </summary>
        private void btnEqual_Click(object sender, EventArgs e)
        {
            CopyEquation();

            if (ComputeFunctions() == false)
            {
                MessageBox.Show(strIncorrectEq, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (TranslateEquationToPostfixNotation() == false)
            {
                MessageBox.Show(strIncorrectEq, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Null means the postfix list was empty or could not be reduced to one element.
            EquationElement eeResult = ComputePostfixNotation();
            if (eeResult == null)
            {
                MessageBox.Show(strIncorrectEq, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A float value replaces the whole expression with a single Result token. That token
            // has ID 0 and no OnChanged handler, and ClrScr makes the next input start afresh.
            // Example: 2 + 3 * 4 shows 14.
            if (eeResult.TypeValue.GetType() == typeof(float))
            {
                float constant = (float)eeResult.TypeValue;
                EquationElement eeNumeric = new EquationElement(constant.ToString(), EquationElementType.Result, 0);
                Equation.Clear();
                Equation.Add(eeNumeric);
                CurrentEquationElementIdx = 0;
                // Tip is cleared before UpdateCanvas, since UpdateInfo has no case for Result and
                // leaves Tip alone.
                Tip = "";
                UpdateCanvas();
                ClrScr = true;
                return;
            }
            else
            {
                // A spectrum value stays in PostfixNotation while the user picks its target from a
                // rebuilt menu: a new spectrum, or replacement of any existing one. The expression
                // stays on screen.
                cmResult.Items.Clear();

                ToolStripMenuItem tsmi = new ToolStripMenuItem();
                tsmi.Name = "tsmiNewSpectrum";
                tsmi.Text = strNewSpec;
                tsmi.Click += new EventHandler(tsmiResult_Click);
                cmResult.Items.Add(tsmi);

                ToolStripSeparator tss = new ToolStripSeparator();
                cmResult.Items.Add(tss);

                int idx = -1;
                foreach (var item in AP.Spectrums)
                {
                    idx++;
                    tsmi = new ToolStripMenuItem();
                    // The item name carries the spectrum index after the five-character prefix
                    // "tsmiS", which tsmiResult_Click parses back.
                    tsmi.Name = "tsmiS" + idx.ToString();
                    tsmi.Text = strReplace + idx.ToString();
                    tsmi.Click += new EventHandler(tsmiResult_Click);
                    cmResult.Items.Add(tsmi);
                }

                cmResult.Show(btnEqual, new Point(0, 0));
            }
        }

        /// <summary>
        /// Sends the spectrum result to the owner as the event sender, with the event type and
        /// target index in the arguments, then clears the expression. Example: the item "tsmiS12"
        /// gives Substring(5) = "12" and index 12. The new-spectrum item sends -1.
        /// </summary>
        private void tsmiResult_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            SpectrumsCalculatorEventArgs scea;
            if(tsmi.Name == "tsmiNewSpectrum")
            {
                scea = new SpectrumsCalculatorEventArgs(SpectrumsCalculatorEventType.CreateNewSpectrum, -1);
            }
            else
            {
                int idx = int.Parse(tsmi.Name.Substring(5));
                scea = new SpectrumsCalculatorEventArgs(SpectrumsCalculatorEventType.UpdateExistingSpectrum, idx);
            }
            OnSpectrumsCalculatorEvent(PostfixNotation[0].TypeValue, scea);
            btnClear_Click(null, new EventArgs());
        }

        /// <summary>
        /// Builds EquationCopy from each token's Copy, in the same order as Equation, so positions
        /// match between the two lists.
        /// </summary>
        private void CopyEquation()
        {
            EquationCopy = new List<EquationElement>();
            foreach (var item in Equation)
            {
                EquationCopy.Add(item.Copy());
            }
        }

        /// <summary>
        /// Folds each function template into one operand and gives every operand its value. A head
        /// is evaluated through GetFunctionResult and retyped as Spectrum or Numeric with the
        /// signature "Result". Argument slots, function brackets and commas are removed only after
        /// the loop, so idx keeps matching positions in Equation throughout. Example: Norm ( S0 ) *
        /// 2 becomes Result * 2. Returns false on the first invalid value.
        /// </summary>
        private bool ComputeFunctions()
        {
            bool Res = true;

            int idx = -1;
            List<EquationElement> ElementsToDel = new List<EquationElement>();
            foreach (var item in EquationCopy)
            {
                idx++;
                switch (item.Type)
                {
                    case EquationElementType.Function:
                        {
                            item.TypeValue = GetFunctionResult(idx);
                            if (item.TypeValue == null)
                            {
                                return false;
                            }
                            else
                            {
                                // Only float[] and float values are accepted; any other result
                                // type counts as an invalid equation.
                                if (item.TypeValue.GetType() == typeof(float[]))
                                {
                                    item.Signature = "Result";
                                    item.Type = EquationElementType.Spectrum;
                                }
                                else if (item.TypeValue.GetType() == typeof(float))
                                {
                                    item.Signature = "Result";
                                    item.Type = EquationElementType.Numeric;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            break;
                        }
                    case EquationElementType.Spectrum:
                        {
                            // The spectrum's value becomes the project's point array for that
                            // signature.
                            item.TypeValue = ConvertSignatureToSpectrum(item.Signature);

                            break;
                        }
                    case EquationElementType.Numeric:
                        {
                            item.TypeValue = ConvertSignatureToValue(item.Signature);
                            // A number that does not parse arrives as NaN and rejects the whole
                            // equation.
                            if (float.IsNaN((float)item.TypeValue))
                            {
                                return false;
                            }

                            break;
                        }
                    case EquationElementType.ArgumentSpectrum:
                    case EquationElementType.ArgumentNumeric:
                    case EquationElementType.FunctionOpeningBracket:
                    case EquationElementType.FunctionClosingBracket:
                    case EquationElementType.Comma:
                        {
                            ElementsToDel.Add(item);
                            break;
                        }
                }
            }

            foreach (var item in ElementsToDel)
            {
                EquationCopy.Remove(item);
            }

            return Res;
        }

        /// <summary>
        /// Converts EquationCopy from infix to postfix with an operator stack. Operands go straight
        /// to the output. An operator first pops stacked operators of equal or higher priority,
        /// which makes all four operators left-associative. Example: 2 + 3 * S0 gives 2 3 S0 * +,
        /// and (2 + 3) * 4 gives 2 3 + 4 *. Returns false for unbalanced brackets.
        /// </summary>
        private bool TranslateEquationToPostfixNotation()
        {
            bool Res = true;
            PostfixNotation.Clear();
            TempStack.Clear();

            foreach (var eeCurrent in EquationCopy)
            {
                EquationElementType eeCurrentType = eeCurrent.Type;
                switch (eeCurrentType)
                {
                    case EquationElementType.Spectrum:
                    case EquationElementType.Numeric:
                        {
                            PostfixNotation.Add(eeCurrent);
                            break;
                        }
                    case EquationElementType.Operator:
                        {
                            int lastPriority = -1;
                            if (TempStack.Count == 0)
                            {
                                TempStack.Push(eeCurrent);
                            }
                            else
                            {
                                EquationElement eePeek = TempStack.Peek();
                                if (eePeek.Type == EquationElementType.Operator)
                                {
                                    lastPriority = GetOperatorPriority(eePeek.Signature);
                                    // Popping stops at an opening bracket or an empty stack, so
                                    // operators inside brackets are never taken by operators
                                    // outside them.
                                    while (eePeek != null && eePeek.Type == EquationElementType.Operator && GetOperatorPriority(eeCurrent.Signature) <= GetOperatorPriority(eePeek.Signature))
                                    {
                                        PostfixNotation.Add(eePeek);
                                        TempStack.Pop();
                                        eePeek = TempStack.Count > 0 ? TempStack.Peek() : null;
                                    }
                                    TempStack.Push(eeCurrent);
                                }
                                else
                                {
                                    TempStack.Push(eeCurrent);
                                }
                            }
                            break;
                        }
                    case EquationElementType.OpeningBracket:
                        {
                            TempStack.Push(eeCurrent);
                            break;
                        }
                    case EquationElementType.ClosingBracket:
                        {
                            // A closing bracket with no output yet, or with an empty stack, cannot
                            // close anything.
                            if (PostfixNotation.Count == 0 || TempStack.Count == 0)
                            {
                                Res = false;
                                return Res;
                            }

                            bool IsBracket = false;

                            // Operators move to the output until the matching opening bracket,
                            // which is discarded. Reaching the bottom without finding one means
                            // the bracket is unmatched.
                            while (TempStack.Count != 0)
                            {
                                EquationElement eeTemp = TempStack.Pop();
                                if (eeTemp.Type == EquationElementType.Operator)
                                {
                                    PostfixNotation.Add(eeTemp);
                                }
                                else if (eeTemp.Type == EquationElementType.OpeningBracket)
                                {
                                    IsBracket = true;
                                    break;
                                }
                            }

                            if (IsBracket == false)
                            {
                                Res = false;
                                return Res;
                            }

                            break;
                        }
                }
            }

            // Remaining operators go to the output. An opening bracket still on the stack was
            // never closed.
            while (TempStack.Count != 0)
            {
                if (TempStack.Peek().Type == EquationElementType.OpeningBracket)
                {
                    Res = false;
                    return Res;
                }
                PostfixNotation.Add(TempStack.Pop());
            }

            return Res;
        }

        /// <summary>
        /// Reduces PostfixNotation in place to one element. Each pass finds the leftmost operator,
        /// applies it to the two entries just before it, stores the result in the first of them,
        /// and removes the operator and the second operand. Example: 2 3 S0 * + becomes 2 R + after
        /// the first pass, then R2. Returns null for an empty list, an operator with fewer than two
        /// entries before it, or several entries with no operator.
        /// </summary>
        private EquationElement ComputePostfixNotation()
        {
            if (PostfixNotation.Count == 0)
            {
                return null;
            }

            int operatorIdx = -1;
            EquationElement operand1 = null;
            EquationElement operand2 = null;
            bool IsOperator = false;

            while (PostfixNotation.Count > 1)
            {
                IsOperator = false;
                for (int i = 0; i < PostfixNotation.Count; i++)
                {
                    if (PostfixNotation[i].Type == EquationElementType.Operator)
                    {
                        if (i < 2)
                        {
                            return null;
                        }
                        IsOperator = true;
                        operatorIdx = i;
                        operand1 = PostfixNotation[i - 2];
                        operand2 = PostfixNotation[i - 1];

                        ComputeExpression(PostfixNotation[i].Signature, operand1, operand2);
                        break;
                    }
                }

                if (IsOperator)
                {
                    // The operator is removed first, so operatorIdx-1 still points at operand2 for
                    // the second removal.
                    PostfixNotation.Remove(PostfixNotation[operatorIdx]);
                    PostfixNotation.Remove(PostfixNotation[operatorIdx - 1]);
                }
                else
                {
                    return null;
                }
            }

            return PostfixNotation[0];
        }

        /// <summary>
        /// + and - get 0, * and / get 1, and any other signature gets -1. The popping loop in
        /// TranslateEquationToPostfixNotation compares these numbers.
        /// </summary>
        private int GetOperatorPriority(string signature)
        {
            int priority = -1;
            switch (signature)
            {
                case "+":
                case "-":
                    {
                        priority = 0;
                        break;
                    }
                case "/":
                case "*":
                    {
                        priority = 1;
                        break;
                    }
            }
            return priority;
        }

        /// <summary>
        /// Evaluates the template whose head is at idx, using the fixed slot layout from the
        /// template builders: spectrum argument at idx+2, numbers at idx+4 and idx+6. It returns
        /// null for an unknown head signature, a spectrum slot that does not resolve, a number slot
        /// that does not parse, or a NaN from the calculation. ComputeFunctions reports that null
        /// as failure.
        /// </summary>
        private object GetFunctionResult(int idx)
        {
            object result = null;
            switch (EquationCopy[idx].Signature)
            {
                case "Cut":
                    {
                        // Argument text is read from Equation. ComputeFunctions has not removed
                        // anything yet, so Equation and EquationCopy share the same positions.
                        float[] fs = ConvertSignatureToSpectrum(Equation[idx + 2].Signature);
                        if (fs == null)
                        {
                            return null;
                        }
                        float x = ConvertSignatureToValue(Equation[idx + 4].Signature);
                        if (float.IsNaN(x))
                        {
                            return null;
                        }
                        // Cut, Shift and Spline take the spectrum and one number; Norm takes only
                        // the spectrum. ComputeFunctions checks the type of what they return.
                        result = Calculation.Cut(fs, x);

                        break;
                    }
                case "Norm":
                    {
                        float[] fs = ConvertSignatureToSpectrum(Equation[idx + 2].Signature);
                        if (fs == null)
                        {
                            return null;
                        }
                        result = Calculation.Normalization(fs);

                        break;
                    }
                case "Shift":
                    {
                        float[] fs = ConvertSignatureToSpectrum(Equation[idx + 2].Signature);
                        if (fs == null)
                        {
                            return null;
                        }
                        float x = ConvertSignatureToValue(Equation[idx + 4].Signature);
                        if (float.IsNaN(x))
                        {
                            return null;
                        }
                        result = Calculation.Shift(fs, x);

                        break;
                    }
                case "Spline":
                    {
                        float[] fs = ConvertSignatureToSpectrum(Equation[idx + 2].Signature);
                        if (fs == null)
                        {
                            return null;
                        }
                        float x = ConvertSignatureToValue(Equation[idx + 4].Signature);
                        if (float.IsNaN(x))
                        {
                            return null;
                        }
                        result = Calculation.SplineFilter(fs, x);

                        break;
                    }
                case "Aver":
                    {
                        float[] fs = ConvertSignatureToSpectrum(Equation[idx + 2].Signature);
                        if (fs == null)
                        {
                            return null;
                        }

                        // Aver, Max, Min, Sum and PSum take a spectrum and two numbers and yield a
                        // float, which ComputeFunctions retypes as Numeric.
                        float x1 = ConvertSignatureToValue(Equation[idx + 4].Signature);
                        float x2 = ConvertSignatureToValue(Equation[idx + 6].Signature);
                        if (float.IsNaN(x1) || float.IsNaN(x2))
                        {
                            return null;
                        }

                        float av = Calculation.Average(fs, x1, x2);
                        if (float.IsNaN(av))
                        {
                            return null;
                        }

                        result = av;

                        break;
                    }
                case "Max":
                    {
                        float[] fs = ConvertSignatureToSpectrum(Equation[idx + 2].Signature);
                        if (fs == null)
                        {
                            return null;
                        }

                        float x1 = ConvertSignatureToValue(Equation[idx + 4].Signature);
                        float x2 = ConvertSignatureToValue(Equation[idx + 6].Signature);
                        if (float.IsNaN(x1) || float.IsNaN(x2))
                        {
                            return null;
                        }

                        float max = Calculation.Max(fs, x1, x2);
                        if (float.IsNaN(max))
                        {
                            return null;
                        }

                        result = max;

                        break;
                    }
                case "Min":
                    {
                        float[] fs = ConvertSignatureToSpectrum(Equation[idx + 2].Signature);
                        if (fs == null)
                        {
                            return null;
                        }

                        float x1 = ConvertSignatureToValue(Equation[idx + 4].Signature);
                        float x2 = ConvertSignatureToValue(Equation[idx + 6].Signature);
                        if (float.IsNaN(x1) || float.IsNaN(x2))
                        {
                            return null;
                        }

                        float min = Calculation.Min(fs, x1, x2);
                        if (float.IsNaN(min))
                        {
                            return null;
                        }

                        result = min;

                        break;
                    }
                case "Sum":
                    {
                        float[] fs = ConvertSignatureToSpectrum(Equation[idx + 2].Signature);
                        if (fs == null)
                        {
                            return null;
                        }

                        float x1 = ConvertSignatureToValue(Equation[idx + 4].Signature);
                        float x2 = ConvertSignatureToValue(Equation[idx + 6].Signature);
                        if (float.IsNaN(x1) || float.IsNaN(x2))
                        {
                            return null;
                        }

                        float sum = Calculation.Summa(fs, x1, x2);
                        if (float.IsNaN(sum))
                        {
                            return null;
                        }

                        result = sum;

                        break;
                    }
                case "PSum":
                    {
                        float[] fs = ConvertSignatureToSpectrum(Equation[idx + 2].Signature);
                        if (fs == null)
                        {
                            return null;
                        }

                        float x1 = ConvertSignatureToValue(Equation[idx + 4].Signature);
                        float x2 = ConvertSignatureToValue(Equation[idx + 6].Signature);
                        if (float.IsNaN(x1) || float.IsNaN(x2))
                        {
                            return null;
                        }

                        float psum = Calculation.PeakSum(fs, x1, x2);
                        if (float.IsNaN(psum))
                        {
                            return null;
                        }

                        result = psum;

                        break;
                    }
            }
            return result;
        }

        /// <summary>
        /// Resolves a signature such as "S3" to AP.Spectrums[3].RealSpectrum by dropping the first
        /// character and parsing the rest. Text that does not parse, including a signature shorter
        /// than two characters, gives null.
        /// </summary>
        private float[] ConvertSignatureToSpectrum(string signature)
        {
            int specIdx;
            try
            {
                specIdx = int.Parse(signature.Substring(1));
            }
            catch
            {
                return null;
            }
            return AP.Spectrums[specIdx].RealSpectrum;
        }

        /// <summary>
        /// Parses with the en-US number format, so "." is the decimal separator whatever the system
        /// culture; "2.5" gives 2.5. A parse failure returns NaN, which callers test with
        /// float.IsNaN.
        /// </summary>
        private float ConvertSignatureToValue(string signature)
        {
            CultureInfo cIn = new CultureInfo("en-US");
            float constant;
            try
            {
                constant = float.Parse(signature, cIn.NumberFormat);
            }
            catch
            {
                return float.NaN;
            }
            return constant;
        }

        /// <summary>
        /// Applies one operator to two operands and writes the outcome into operand1, which
        /// ComputePostfixNotation keeps while dropping operand2 and the operator.
        /// </summary>
        private void ComputeExpression(string OperatorSignature, EquationElement operand1, EquationElement operand2)
        {
            CultureInfo cIn = new CultureInfo("en-US");

            float[] tempResult = new float[Spectrum.RealPoints];

            // Two numbers produce a plain number with ordinary float arithmetic. The Mode and
            // range rules below apply only when a spectrum is involved.
            if (operand1.Type == EquationElementType.Numeric && operand2.Type == EquationElementType.Numeric)
            {
                float constant1;
                // "Result" marks a value computed earlier, whose float sits in TypeValue; other
                // numbers are parsed from their text.
                if (operand1.Signature == "Result")
                {
                    constant1 = (float)operand1.TypeValue;
                }
                else
                {
                    constant1 = float.Parse(operand1.Signature, cIn.NumberFormat);
                }

                float constant2;
                if (operand2.Signature == "Result")
                {
                    constant2 = (float)operand2.TypeValue;
                }
                else
                {
                    constant2 = float.Parse(operand2.Signature, cIn.NumberFormat);
                }

                float result = float.NaN;

                switch (OperatorSignature)
                {
                    case "+":
                        {
                            result = constant1 + constant2;
                            break;
                        }
                    case "-":
                        {
                            result = constant1 - constant2;
                            break;
                        }
                    case "*":
                        {
                            result = constant1 * constant2;
                            break;
                        }
                    case "/":
                        {
                            result = constant1 / constant2;
                            break;
                        }
                }

                operand1.Type = EquationElementType.Numeric;
                operand1.Signature = "Result";
                operand1.TypeValue = result;
                return;
            }

            // Otherwise the operation runs point by point over Spectrum.RealPoints entries, with a
            // number acting as the same value at every point. Example: points 3 and 5 under "-"
            // give -2, stored as 0 when Mode is true and as 2 when Mode is false.
            for (int i = 0; i < tempResult.Length; i++)
            {
                float operationResult = float.NaN;
                switch (OperatorSignature)
                {
                    case "+":
                        {
                            operationResult = GetOperandValue(operand1, i) + GetOperandValue(operand2, i);
                            if (operationResult >= 0)
                            {
                                tempResult[i] = operationResult;
                            }
                            else
                            {
                                if (operationResult < 0 && Mode == true)
                                {
                                    tempResult[i] = 0;
                                }
                                else
                                {
                                    tempResult[i] = -1 * operationResult;
                                }
                            }
                            break;
                        }
                    case "-":
                        {
                            operationResult = GetOperandValue(operand1, i) - GetOperandValue(operand2, i);
                            if (operationResult >= 0)
                            {
                                tempResult[i] = operationResult;
                            }
                            else
                            {
                                if (operationResult < 0 && Mode == true)
                                {
                                    tempResult[i] = 0;
                                }
                                else
                                {
                                    tempResult[i] = -1 * operationResult;
                                }
                            }
                            break;
                        }
                    case "*":
                        {
                            operationResult = GetOperandValue(operand1, i) * GetOperandValue(operand2, i);
                            if (operationResult >= 0)
                            {
                                tempResult[i] = operationResult;
                            }
                            else
                            {
                                if (operationResult < 0 && Mode == true)
                                {
                                    tempResult[i] = 0;
                                }
                                else
                                {
                                    tempResult[i] = -1 * operationResult;
                                }
                            }
                            break;
                        }
                    case "/":
                        {
                            float constant2 = GetOperandValue(operand2, i);
                            // A zero divisor at a point stores 0 for that point instead of
                            // dividing.
                            if (constant2 == 0)
                            {
                                tempResult[i] = 0;
                            }
                            else
                            {
                                operationResult = GetOperandValue(operand1, i) / constant2;
                                if (operationResult >= 0)
                                {
                                    tempResult[i] = operationResult;
                                }
                                else
                                {
                                    if (operationResult < 0 && Mode == true)
                                    {
                                        tempResult[i] = 0;
                                    }
                                    else
                                    {
                                        tempResult[i] = -1 * operationResult;
                                    }
                                }
                            }
                            break;
                        }
                }

                // Any point at 65535 or above is stored as 0; for example, 300 * 250 = 75000
                // becomes 0.
                if(tempResult[i] >= 65535)
                {
                    tempResult[i] = 0;
                }
            }

            // The result array becomes operand1's value with the signature "Result", so later
            // operators and tsmiResult_Click read it from TypeValue.
            operand1.Type = EquationElementType.Spectrum;
            operand1.Signature = "Result";
            operand1.TypeValue = tempResult;
        }

        /// <summary>
        /// Returns an operand's value at point idx. A number gives the same value for every idx. A
        /// spectrum gives its idx-th point, read from TypeValue for a "Result" and otherwise looked
        /// up in AP.Spectrums through the signature on each call.
        /// </summary>
        private float GetOperandValue(EquationElement operand, int idx)
        {
            CultureInfo cIn = new CultureInfo("en-US");
            if (operand.Type == EquationElementType.Numeric)
            {
                if (operand.Signature == "Result")
                {
                    return (float)operand.TypeValue;
                }
                else
                {
                    return float.Parse(operand.Signature, cIn.NumberFormat);
                }
            }
            else
            {
                if (operand.Signature == "Result")
                {
                    return ((float[])operand.TypeValue)[idx];
                }
                else
                {
                    float[] fs = ConvertSignatureToSpectrum(operand.Signature);
                    return fs[idx];
                }
            }
        }

        /// <summary>
        /// Toggles between zeroing and absolute value for negative points. The property setter
        /// updates the icon, and only later evaluations are affected.
        /// </summary>
        private void btnMode_Click(object sender, EventArgs e)
        {
            Mode = !Mode;
        }

        /// <summary>
        /// Replaces every display text for the given language. Texts already shown, such as the
        /// current Tip or an open menu, change only when they are set again.
        /// </summary>
        public void LocalizeDlg(UILang lng)
        {
            switch (lng)
            {
                case UILang.Eng:
                    {
                        strError = "Error";
                        strIncorrectEq = "InCorrect Equation";
                        strReplace = "Replace S";
                        strNewSpec = "New Spectrum";
                        strModifOper = "Modification[Operator]";
                        strExpDSFMO = "Expected[(|Digit|Spectrum|Function]|Modification[Operator]";
                        strExpMSDF = "Modification[Spectrum|Digit|Function]";
                        strExpOMSDF = "Expected[)|Operator]|Modification[Spectrum|Digit|Function]";
                        strNoAct = "No Action";
                        strExpO = "Expected[)|Operator]";
                        strExpDSF = "Expected[(|Digit|Spectrum|Function]";
                        strExpMS = "Modification[Spectrum]";
                        strExpMD = "Modification[Digit]";
                        break;
                    }
                case UILang.Rus:
                    {
                        strError = "Ошибка";
                        strIncorrectEq = "Неправильное выражение";
                        strReplace = "Заменить S";
                        strNewSpec = "Новый спектр";
                        strModifOper = "Модификация[Оператор]";
                        strExpDSFMO = "Требуется[(|Число|Спектр|Функция]|Модификация[Оператор]";
                        strExpMSDF = "Модификация[Спектр|Число|Функция]";
                        strExpOMSDF = "Требуется[)|Оператор]|Модификация[Спектр|Число|Функция]";
                        strNoAct = "Нет действия";
                        strExpO = "Требуется[)|Оператор]";
                        strExpDSF = "Требуется[(|Число|Спектр|Функция]";
                        strExpMS = "Модификация[Спектр]";
                        strExpMD = "Модификация[Число]";
                        break;
                    }
            }
        }

        #region -=AUTOGENERATED CODE=-

        /// <summary>
        /// Container for non-control components. cmResult is created with it, so disposing it
        /// releases the menu.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the fixed controls and wires their events. All ten digit buttons share
        /// btnNumeric_Click and the four operator buttons share btnOperator_Click, each handler
        /// reading the button Text applied from the resources. btnFilter is wired to
        /// btnSplineFilter_Click, and spectrum buttons are created by UpdateButtons instead.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpectrumsCalculator));
            this.Canvas = new System.Windows.Forms.Panel();
            this.btnPlus = new System.Windows.Forms.Button();
            this.btnMinus = new System.Windows.Forms.Button();
            this.btnMultiplication = new System.Windows.Forms.Button();
            this.btnDivision = new System.Windows.Forms.Button();
            this.btnOne = new System.Windows.Forms.Button();
            this.btnTwo = new System.Windows.Forms.Button();
            this.btnThree = new System.Windows.Forms.Button();
            this.btnZero = new System.Windows.Forms.Button();
            this.btnComma = new System.Windows.Forms.Button();
            this.btnFour = new System.Windows.Forms.Button();
            this.btnFive = new System.Windows.Forms.Button();
            this.btnSix = new System.Windows.Forms.Button();
            this.btnSeven = new System.Windows.Forms.Button();
            this.btnEight = new System.Windows.Forms.Button();
            this.btnNine = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnEqual = new System.Windows.Forms.Button();
            this.cmResult = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnOpeningBracket = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnClosingBrackets = new System.Windows.Forms.Button();
            this.btnSum = new System.Windows.Forms.Button();
            this.btnAverage = new System.Windows.Forms.Button();
            this.btnCut = new System.Windows.Forms.Button();
            this.btnFilter = new System.Windows.Forms.Button();
            this.btnMax = new System.Windows.Forms.Button();
            this.btnNorma = new System.Windows.Forms.Button();
            this.btnPSum = new System.Windows.Forms.Button();
            this.btnShift = new System.Windows.Forms.Button();
            this.btnMin = new System.Windows.Forms.Button();
            this.btnMode = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Canvas
            // 
            this.Canvas.BackColor = System.Drawing.Color.White;
            this.Canvas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Canvas, "Canvas");
            this.Canvas.Name = "Canvas";
            this.Canvas.Paint += new System.Windows.Forms.PaintEventHandler(this.Canvas_Paint);
            // 
            // btnPlus
            // 
            this.btnPlus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnPlus, "btnPlus");
            this.btnPlus.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnPlus.FlatAppearance.BorderSize = 0;
            this.btnPlus.ForeColor = System.Drawing.Color.White;
            this.btnPlus.Name = "btnPlus";
            this.btnPlus.UseVisualStyleBackColor = false;
            this.btnPlus.Click += new System.EventHandler(this.btnOperator_Click);
            // 
            // btnMinus
            // 
            this.btnMinus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnMinus, "btnMinus");
            this.btnMinus.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnMinus.FlatAppearance.BorderSize = 0;
            this.btnMinus.ForeColor = System.Drawing.Color.White;
            this.btnMinus.Name = "btnMinus";
            this.btnMinus.UseVisualStyleBackColor = false;
            this.btnMinus.Click += new System.EventHandler(this.btnOperator_Click);
            // 
            // btnMultiplication
            // 
            this.btnMultiplication.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnMultiplication, "btnMultiplication");
            this.btnMultiplication.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnMultiplication.FlatAppearance.BorderSize = 0;
            this.btnMultiplication.ForeColor = System.Drawing.Color.White;
            this.btnMultiplication.Name = "btnMultiplication";
            this.btnMultiplication.UseVisualStyleBackColor = false;
            this.btnMultiplication.Click += new System.EventHandler(this.btnOperator_Click);
            // 
            // btnDivision
            // 
            this.btnDivision.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnDivision, "btnDivision");
            this.btnDivision.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnDivision.FlatAppearance.BorderSize = 0;
            this.btnDivision.ForeColor = System.Drawing.Color.White;
            this.btnDivision.Name = "btnDivision";
            this.btnDivision.UseVisualStyleBackColor = false;
            this.btnDivision.Click += new System.EventHandler(this.btnOperator_Click);
            // 
            // btnOne
            // 
            this.btnOne.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnOne, "btnOne");
            this.btnOne.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnOne.FlatAppearance.BorderSize = 0;
            this.btnOne.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(56)))), ((int)(((byte)(58)))));
            this.btnOne.Name = "btnOne";
            this.btnOne.UseVisualStyleBackColor = false;
            this.btnOne.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnTwo
            // 
            this.btnTwo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnTwo, "btnTwo");
            this.btnTwo.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnTwo.FlatAppearance.BorderSize = 0;
            this.btnTwo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(56)))), ((int)(((byte)(58)))));
            this.btnTwo.Name = "btnTwo";
            this.btnTwo.UseVisualStyleBackColor = false;
            this.btnTwo.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnThree
            // 
            this.btnThree.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnThree, "btnThree");
            this.btnThree.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnThree.FlatAppearance.BorderSize = 0;
            this.btnThree.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(56)))), ((int)(((byte)(58)))));
            this.btnThree.Name = "btnThree";
            this.btnThree.UseVisualStyleBackColor = false;
            this.btnThree.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnZero
            // 
            this.btnZero.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnZero, "btnZero");
            this.btnZero.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnZero.FlatAppearance.BorderSize = 0;
            this.btnZero.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(56)))), ((int)(((byte)(58)))));
            this.btnZero.Name = "btnZero";
            this.btnZero.UseVisualStyleBackColor = false;
            this.btnZero.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnComma
            // 
            this.btnComma.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnComma, "btnComma");
            this.btnComma.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnComma.FlatAppearance.BorderSize = 0;
            this.btnComma.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(56)))), ((int)(((byte)(58)))));
            this.btnComma.Name = "btnComma";
            this.btnComma.UseVisualStyleBackColor = false;
            this.btnComma.Click += new System.EventHandler(this.btnComma_Click);
            // 
            // btnFour
            // 
            this.btnFour.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnFour, "btnFour");
            this.btnFour.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnFour.FlatAppearance.BorderSize = 0;
            this.btnFour.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(56)))), ((int)(((byte)(58)))));
            this.btnFour.Name = "btnFour";
            this.btnFour.UseVisualStyleBackColor = false;
            this.btnFour.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnFive
            // 
            this.btnFive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnFive, "btnFive");
            this.btnFive.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnFive.FlatAppearance.BorderSize = 0;
            this.btnFive.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(56)))), ((int)(((byte)(58)))));
            this.btnFive.Name = "btnFive";
            this.btnFive.UseVisualStyleBackColor = false;
            this.btnFive.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnSix
            // 
            this.btnSix.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnSix, "btnSix");
            this.btnSix.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnSix.FlatAppearance.BorderSize = 0;
            this.btnSix.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(56)))), ((int)(((byte)(58)))));
            this.btnSix.Name = "btnSix";
            this.btnSix.UseVisualStyleBackColor = false;
            this.btnSix.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnSeven
            // 
            this.btnSeven.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnSeven, "btnSeven");
            this.btnSeven.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnSeven.FlatAppearance.BorderSize = 0;
            this.btnSeven.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(56)))), ((int)(((byte)(58)))));
            this.btnSeven.Name = "btnSeven";
            this.btnSeven.UseVisualStyleBackColor = false;
            this.btnSeven.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnEight
            // 
            this.btnEight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnEight, "btnEight");
            this.btnEight.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnEight.FlatAppearance.BorderSize = 0;
            this.btnEight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(56)))), ((int)(((byte)(58)))));
            this.btnEight.Name = "btnEight";
            this.btnEight.UseVisualStyleBackColor = false;
            this.btnEight.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnNine
            // 
            this.btnNine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnNine, "btnNine");
            this.btnNine.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnNine.FlatAppearance.BorderSize = 0;
            this.btnNine.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(56)))), ((int)(((byte)(58)))));
            this.btnNine.Name = "btnNine";
            this.btnNine.UseVisualStyleBackColor = false;
            this.btnNine.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            this.btnClear.BackgroundImage = global::SOLMERIO.Properties.Resources.CalculatorButtonClearBackGround;
            this.btnClear.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnClear.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.ForeColor = System.Drawing.Color.White;
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnEqual
            // 
            this.btnEqual.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            this.btnEqual.BackgroundImage = global::SOLMERIO.Properties.Resources.CalculatorButtonEqual;
            this.btnEqual.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnEqual.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnEqual, "btnEqual");
            this.btnEqual.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(53)))), ((int)(((byte)(56)))), ((int)(((byte)(58)))));
            this.btnEqual.Name = "btnEqual";
            this.btnEqual.UseVisualStyleBackColor = false;
            this.btnEqual.Click += new System.EventHandler(this.btnEqual_Click);
            // 
            // cmResult
            // 
            this.cmResult.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmResult.Name = "cmMenu";
            resources.ApplyResources(this.cmResult, "cmResult");
            // 
            // btnOpeningBracket
            // 
            this.btnOpeningBracket.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnOpeningBracket, "btnOpeningBracket");
            this.btnOpeningBracket.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnOpeningBracket.FlatAppearance.BorderSize = 0;
            this.btnOpeningBracket.ForeColor = System.Drawing.Color.White;
            this.btnOpeningBracket.Name = "btnOpeningBracket";
            this.btnOpeningBracket.UseVisualStyleBackColor = false;
            this.btnOpeningBracket.Click += new System.EventHandler(this.btnOpeningBracket_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            this.btnDelete.BackgroundImage = global::SOLMERIO.Properties.Resources.CalculatorButtonDelete;
            this.btnDelete.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnDelete.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.ForeColor = System.Drawing.Color.White;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnClosingBrackets
            // 
            this.btnClosingBrackets.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnClosingBrackets, "btnClosingBrackets");
            this.btnClosingBrackets.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnClosingBrackets.FlatAppearance.BorderSize = 0;
            this.btnClosingBrackets.ForeColor = System.Drawing.Color.White;
            this.btnClosingBrackets.Name = "btnClosingBrackets";
            this.btnClosingBrackets.UseVisualStyleBackColor = false;
            this.btnClosingBrackets.Click += new System.EventHandler(this.btnClosingBrackets_Click);
            // 
            // btnSum
            // 
            this.btnSum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnSum, "btnSum");
            this.btnSum.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnSum.FlatAppearance.BorderSize = 0;
            this.btnSum.ForeColor = System.Drawing.Color.White;
            this.btnSum.Name = "btnSum";
            this.btnSum.UseVisualStyleBackColor = false;
            this.btnSum.Click += new System.EventHandler(this.btnSum_Click);
            // 
            // btnAverage
            // 
            this.btnAverage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnAverage, "btnAverage");
            this.btnAverage.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnAverage.FlatAppearance.BorderSize = 0;
            this.btnAverage.ForeColor = System.Drawing.Color.White;
            this.btnAverage.Name = "btnAverage";
            this.btnAverage.UseVisualStyleBackColor = false;
            this.btnAverage.Click += new System.EventHandler(this.btnAverage_Click);
            // 
            // btnCut
            // 
            this.btnCut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnCut, "btnCut");
            this.btnCut.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnCut.FlatAppearance.BorderSize = 0;
            this.btnCut.ForeColor = System.Drawing.Color.White;
            this.btnCut.Name = "btnCut";
            this.btnCut.UseVisualStyleBackColor = false;
            this.btnCut.Click += new System.EventHandler(this.btnCut_Click);
            // 
            // btnFilter
            // 
            this.btnFilter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnFilter, "btnFilter");
            this.btnFilter.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnFilter.FlatAppearance.BorderSize = 0;
            this.btnFilter.ForeColor = System.Drawing.Color.White;
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.UseVisualStyleBackColor = false;
            this.btnFilter.Click += new System.EventHandler(this.btnSplineFilter_Click);
            // 
            // btnMax
            // 
            this.btnMax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnMax, "btnMax");
            this.btnMax.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnMax.FlatAppearance.BorderSize = 0;
            this.btnMax.ForeColor = System.Drawing.Color.White;
            this.btnMax.Name = "btnMax";
            this.btnMax.UseVisualStyleBackColor = false;
            this.btnMax.Click += new System.EventHandler(this.btnMax_Click);
            // 
            // btnNorma
            // 
            this.btnNorma.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnNorma, "btnNorma");
            this.btnNorma.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnNorma.FlatAppearance.BorderSize = 0;
            this.btnNorma.ForeColor = System.Drawing.Color.White;
            this.btnNorma.Name = "btnNorma";
            this.btnNorma.UseVisualStyleBackColor = false;
            this.btnNorma.Click += new System.EventHandler(this.btnNorma_Click);
            // 
            // btnPSum
            // 
            this.btnPSum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnPSum, "btnPSum");
            this.btnPSum.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnPSum.FlatAppearance.BorderSize = 0;
            this.btnPSum.ForeColor = System.Drawing.Color.White;
            this.btnPSum.Name = "btnPSum";
            this.btnPSum.UseVisualStyleBackColor = false;
            this.btnPSum.Click += new System.EventHandler(this.btnPSum_Click);
            // 
            // btnShift
            // 
            this.btnShift.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnShift, "btnShift");
            this.btnShift.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnShift.FlatAppearance.BorderSize = 0;
            this.btnShift.ForeColor = System.Drawing.Color.White;
            this.btnShift.Name = "btnShift";
            this.btnShift.UseVisualStyleBackColor = false;
            this.btnShift.Click += new System.EventHandler(this.btnShift_Click);
            // 
            // btnMin
            // 
            this.btnMin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.btnMin, "btnMin");
            this.btnMin.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnMin.FlatAppearance.BorderSize = 0;
            this.btnMin.ForeColor = System.Drawing.Color.White;
            this.btnMin.Name = "btnMin";
            this.btnMin.UseVisualStyleBackColor = false;
            this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
            // 
            // btnMode
            // 
            this.btnMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(89)))), ((int)(((byte)(98)))));
            this.btnMode.BackgroundImage = global::SOLMERIO.Properties.Resources.CalculatorButtonZero;
            this.btnMode.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnMode.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnMode, "btnMode");
            this.btnMode.ForeColor = System.Drawing.Color.White;
            this.btnMode.Name = "btnMode";
            this.btnMode.UseVisualStyleBackColor = false;
            this.btnMode.Click += new System.EventHandler(this.btnMode_Click);
            // 
            // SpectrumsCalculator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::SOLMERIO.Properties.Resources.SpectrumManagerCanvasBackGround;
            this.Controls.Add(this.Canvas);
            this.Controls.Add(this.btnPlus);
            this.Controls.Add(this.btnMode);
            this.Controls.Add(this.btnZero);
            this.Controls.Add(this.btnTwo);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnEqual);
            this.Controls.Add(this.btnCut);
            this.Controls.Add(this.btnOpeningBracket);
            this.Controls.Add(this.btnThree);
            this.Controls.Add(this.btnComma);
            this.Controls.Add(this.btnDivision);
            this.Controls.Add(this.btnFive);
            this.Controls.Add(this.btnAverage);
            this.Controls.Add(this.btnSeven);
            this.Controls.Add(this.btnShift);
            this.Controls.Add(this.btnNine);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.btnMultiplication);
            this.Controls.Add(this.btnFour);
            this.Controls.Add(this.btnMin);
            this.Controls.Add(this.btnPSum);
            this.Controls.Add(this.btnClosingBrackets);
            this.Controls.Add(this.btnNorma);
            this.Controls.Add(this.btnOne);
            this.Controls.Add(this.btnSum);
            this.Controls.Add(this.btnMax);
            this.Controls.Add(this.btnEight);
            this.Controls.Add(this.btnMinus);
            this.Controls.Add(this.btnSix);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpectrumsCalculator";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SpectrumsCalculator_FormClosing);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Panel that hosts the token controls laid out by UpdateCanvas and the hint drawn by
        /// Canvas_Paint.
        /// </summary>
        private Panel Canvas;
        private Button btnPlus;
        private Button btnMinus;
        private Button btnMultiplication;
        private Button btnDivision;
        private Button btnOne;
        private Button btnTwo;
        private Button btnThree;
        private Button btnZero;
        private Button btnComma;
        private Button btnFour;
        private Button btnFive;
        private Button btnSix;
        private Button btnSeven;
        private Button btnEight;
        private Button btnNine;
        private Button btnClear;
        private Button btnEqual;
        /// <summary>
        /// Context menu that btnEqual_Click fills with the targets for a spectrum result.
        /// </summary>
        private ContextMenuStrip cmResult;
        private Button btnOpeningBracket;
        private Button btnDelete;
        private Button btnClosingBrackets;
        private Button btnSum;
        private Button btnAverage;
        private Button btnCut;
        private Button btnFilter;
        private Button btnMax;
        private Button btnNorma;
        private Button btnPSum;
        private Button btnShift;
        private Button btnMin;
        /// <summary>
        /// Button whose icon shows the current Mode.
        /// </summary>
        private Button btnMode;

        #endregion
    }
}
