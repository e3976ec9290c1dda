using System.Windows.Forms;
using System.Drawing;

namespace TexSlider {
	class RTB {
		/// <summary>
		/// In the supplied RichTextBox, searches for every occurence of the supplied
		/// string (forcing whole words only) and then highlights them in the supplied colour.
		/// Intelligently stores and restores the current text insertion point.
		/// </summary>
		public static void intelligentHightlight(RichTextBox rb, Color col, string str) {
			// Find and Select both move the selection, so the caret is saved first and restored
			// after the loop.
			int start_point = rb.SelectionStart;
			int match_point = -1;
			int search_from = 0;
			do {
				match_point = rb.Find(str, search_from, RichTextBoxFinds.WholeWord);
				if (match_point != -1) {
					rb.Select(match_point, str.Length);
					// Skips the assignment when the match already has the colour.
					if (rb.SelectionColor != col) {
						rb.SelectionColor = col;
					}
					// Resuming past the match stops Find from returning the same match again. The
					// loop ends only when Find returns -1.
					search_from = match_point + str.Length;
				}
			} while (match_point != -1);
			rb.SelectionStart = start_point;
			// Setting SelectionStart keeps the last match's length selected; drop it to a bare caret.
			rb.SelectionLength = 0;
			// New text typed at the restored caret comes out black, not in the highlight colour.
			rb.SelectionColor = Color.Black;
		}

		/// <summary>
		/// In the supplied RichTextBox, inserts the supplied string at the current
		/// text insertion point. Intelligently stores and restores the current 
		/// insertion position, and automatically scrolls to where the inserted
		/// text is as well.
		/// </summary>
		public static void addAtCursor(RichTextBox rb, string str) {
			int start_point = rb.SelectionStart;
			// Replacing Text rebuilds the contents, which is why the caret is saved and put back.
			// The caret stays before the new text: with the caret at 5 and "ab" inserted, the text
			// fills 5–6 and the caret stays at 5.
			rb.Text = rb.Text.Insert(rb.SelectionStart, str);
			rb.SelectionStart = start_point;
			rb.ScrollToCaret();
		}

		/// <summary>
		/// In the supplied RichTextBox, inserts the supplied string at the very
		/// start of its contents. Intelligently stores and restores the current
		/// insertion position, and automatically scrolls to where the 
		/// insertion position is.
		/// </summary>
		public static void addAtStart(RichTextBox rb, string str) {
			int start_point = rb.SelectionStart;
			rb.Text = rb.Text.Insert(0, str);
			rb.SelectionStart = start_point;
			rb.ScrollToCaret();
		}

		/// <summary>
		/// In the supplied RichTextBox, inserts the supplied string at the supplied
		/// index. Intelligently stores and restores the current insertion position,
		/// and automatically scrolls to where the insertion position is.
		/// </summary>
		public static void addAtPos(RichTextBox rb, int pos, string str) {
			int start_point = rb.SelectionStart;
			rb.Text = rb.Text.Insert(pos, str);
			rb.SelectionStart = start_point;
			rb.ScrollToCaret();
		}

		/// <summary>
		/// In the supplied RichTextBox, inserts the supplied string immediately
		/// before the "\begin{document}" command. This command must exist in
		/// the RichTextBox, or an Error message is shown.
		/// 
		/// From a functional perspective, this is really just addAtPos() with
		/// an error message added for MsgBoxing. Probably over-kill really.
		/// </summary>
		public static void addBeforeBegin(RichTextBox rb, string str) {
			int start_point = rb.SelectionStart;
			int match_point = rb.Find(@"\begin{document}");
			// Find selects the match; put the caret back so that addAtPos saves and restores it.
			rb.SelectionStart = start_point;
			if (match_point == -1) {
				MessageBox.Show("Unable to add; perhaps you'll need to setup the document?");
				return;
			}
			// The text goes at the command's index, so the command follows the inserted string.
			addAtPos(rb, match_point, str);
		}

		/// <summary>
		/// In the supplied RichTextBox, finds the last occurence of the string
		/// string_to_find. It then inserts the string string_to_add just after
		/// that string, or at the current insertion point if it is not found.
		/// </summary>
		public static void addAfterLastString(RichTextBox rb, string string_to_add,
									   string string_to_find) {
			// The insertion position defaults to the current insertion point.
			int insert_point = rb.SelectionStart;
			int match_length = string_to_find.Length;
			// Saved before Find, which selects each match.
			int start_point = rb.SelectionStart;
			int match_point = rb.Find(string_to_find, 0, RichTextBoxFinds.WholeWord);

			// Each pass records the end of the current match, so insert_point ends just past the
			// last one. With matches of "x" at 3 and 10, it ends at 11.
			while (match_point != -1) {
				insert_point = match_point + match_length;
				match_point = rb.Find(string_to_find, insert_point, RichTextBoxFinds.WholeWord);
			}

			rb.Text = rb.Text.Insert(insert_point, string_to_add);
			rb.SelectionStart = start_point;
		}
	}
}
