using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Text;

// ReSharper disable CheckNamespace
namespace Utilz
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// Helpers that work on RichTextBox content: line lookup, file loading, range and line
    /// replacement, and colored appends.
    /// </summary>
    public static class c_text
    {
        /// <summary>
        /// Gets the index of the current line in a given <see cref="RichTextBox"/>
        /// </summary>
        /// <param name="_Textbox"></param>
        /// <returns></returns>
        public static int GetrichTextLinenum(ref RichTextBox _Textbox)
        {
            int lineStart = _Textbox.GetFirstCharIndexOfCurrentLine();        //Henter start-positionen på rækken med cursoren
            // GetLineFromCharIndex is zero-based, so the result is one-based: a cursor on the
            // third line gives 3.
            return _Textbox.GetLineFromCharIndex(lineStart) + 1;              //finder det overordnede linienummer tilsvarende med 1 tillagt, da linienr starter ved 0
        }

        /// <summary>
        /// Opens a “plain-text based” file into an RichText based textbox
        /// </summary>
        /// <param name="_Textbox">TextBox </param>
        /// <param name="_filname">Fully qualified Filename</param>
        public static void LoadStringToRichTextbox(ref RichTextBox _Textbox, string _filname)
        {
            LoadStringToRichTextbox(ref _Textbox, _filname, false);
        }

        /// <summary>
        /// With _RemoveBlanks set, lines that are empty or whitespace-only after Trim are left out.
        /// Every kept line gets a line break, so the text always ends with one.
        /// </summary>
        public static void LoadStringToRichTextbox(ref RichTextBox _Textbox, string _filname, bool _RemoveBlanks)
        {
            TStringlist SL = new TStringlist();
            SL.LoadFromFile(_filname); // indlæs dokument.tmp
            _Textbox.Clear();
            _Textbox.Enabled = false;
            GC.Collect();

            StringBuilder SB = new StringBuilder();
            int Max_Cnt = SL.Count;
            for (int I = 0; I < Max_Cnt; I++)
            {
                // The box is repainted and the message queue pumped every 10th line so the window
                // stays responsive during long loads.
                if (I % 10 == 0)
                {
                    _Textbox.Refresh();
                    Application.DoEvents();
                }
                if (!_RemoveBlanks || SL.Lines(I).Trim() != "")
                {
                    if (I != Max_Cnt - 1)
                    {
                        SB.AppendLine(SL.Lines(I));
                    }
                    else
                    {
                        SB.AppendLine(SL.Lines(I));
                    }
                }
            }

            SL = null;
            GC.Collect();
            Application.UseWaitCursor = true;
            Application.DoEvents();
            // The whole text is assigned once; appending line by line would redraw the box for
            // every line.
            _Textbox.Text = SB.ToString();
            Application.UseWaitCursor = false;
            _Textbox.Enabled = true;
            SB = null;
            GC.Collect();
        }

        /// <summary>
        /// Erstatter alt indhold i et linieområde der starter med <param name="_Fromcontaining"> og slutter med <param name="_Tocontaining"><para></para>
        ///  med den nye <param name="_Replacetext">Tekst </param>
        /// </summary>
        /// <param name="_richTextBox">Textbox med linier</param>
        /// <param name="_Fromcontaining">Starter med</param>
        /// <param name="_Tocontaining">Slutter med</param>
        /// <param name="_Replacetext">Erstatter med </param>
        /// <returns></returns>
        public static bool Rich_Replace_FromTo(ref RichTextBox _richTextBox, string _Fromcontaining, string _Tocontaining, string _Replacetext, bool _RegEx = false)
        {
            long StartLaengde = _richTextBox.Text.Length;

            if (!_RegEx)
            {
                _Fromcontaining = Regex.Escape(_Fromcontaining);
                _Tocontaining = Regex.Escape(_Tocontaining ?? "");
                // In the replacement string "$" starts a group reference, so in plain mode it is
                // doubled to mean a literal dollar sign.
                _Replacetext = _Replacetext.Replace("$", "$$");
            }
            // The match is lazy, so each start marker pairs with the nearest following end marker.
            // "(.|\n)" lets a range span lines, since "." alone stops at "\n".
            Regex REX = new Regex(string.Format("{0}.*?(.|\n)*?{1}", _Fromcontaining, _Tocontaining));

            _richTextBox.Text = REX.Replace(_richTextBox.Text, _Replacetext);

            // Only a change in length counts as a replacement. Swapping in text of the same length
            // returns false.
            return !(StartLaengde == _richTextBox.Text.Length);
        }

        /// <summary>
        /// Søger i en rtf -textbox efter indholdet indkapslet :<param name="_Searchtext">teksten</param>, hvis der findes en linie som indeholder denne erstattes den med: <param name="_ReplaceLineWith">ny-tekst</param>
        /// </summary>
        /// <param name="_richTextBox"><see cref="RichTextBox"/></param>
        /// <param name="_Searchtext">søgetekst</param>
        /// <param name="_ReplaceLineWith">Erstatningstekst</param>
        public static void Rich_Replace_Line(ref RichTextBox _richTextBox, string _Searchtext, string _ReplaceLineWith)
        {
            if (_Searchtext != "")
            {
                _richTextBox.Lines = _richTextBox.Lines.Select(line => line.Contains(_Searchtext) ? _ReplaceLineWith : line).ToArray();
                // A blank replacement empties matching lines, and these are then removed. Any
                // lines that were already empty or blank are removed as well.
                if (_ReplaceLineWith.Trim() == "")
                {
                    _richTextBox.Lines = _richTextBox.Lines.Where(line => line.Trim() != "").ToArray();
                }
            }
        }

        /// <summary>
        /// Adds a new line to a RTFbox
        /// </summary>
        /// <param name="_richTextBox">RTFbox</param>
        /// <param name="Text">Text to add</param>
        public static void Add(ref RichTextBox _richTextBox, string Text)
        {
            // Lines are joined with a bare "\n". An empty box therefore starts with an empty first
            // line.
            _richTextBox.Text = _richTextBox.Text + "\n" + Text;
        }

        public static void AppendText(this RichTextBox box, string text, Color color, bool AddNewLine = false)
        {
            if (AddNewLine)
            {
                text += Environment.NewLine;
            }

            // The caret is moved to the end so the color applies only to the appended text. The
            // color is then reset so later typing uses the default ForeColor.
            box.SelectionStart = box.TextLength;
            box.SelectionLength = 0;

            box.SelectionColor = color;
            box.AppendText(text);
            box.SelectionColor = box.ForeColor;
        }
    }
}
