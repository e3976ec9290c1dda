/*
 * These xUnit tests build a fresh RichTextBox through box with a given text and caret. Each test
 * runs one RTB helper on it. They then check the resulting text and, for most helpers, that the
 * caret ends up where it was rather than being shifted by the inserted text.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace TexSlider {
	public class RTBTests {
		static RichTextBox box(string text, int caret) {
			RichTextBox rb = new RichTextBox();
			rb.Text = text;
			rb.SelectionStart = caret;
			return rb;
		}

		[Fact]
		public void intelligentHightlightColoursWholeWordsOnlyAndRestoresCaret() {
			RichTextBox rb = box("frame a frames frame", 2);
			RTB.intelligentHightlight(rb, Color.Red, "frame");
			Assert.Equal(2, rb.SelectionStart);
			Assert.Equal(0, rb.SelectionLength);
			for (int i = 0; i < rb.TextLength; i++) {
				rb.Select(i, 1);
				// In "frame a frames frame", indices 0 to 4 and 15 to 19 are the two standalone
				// words, so only those should be red. "frames", at 8 to 13, stays uncoloured.
				Assert.Equal(i < 5 || i >= 15, rb.SelectionColor.ToArgb() == Color.Red.ToArgb());
			}
		}

		[Fact]
		public void addAtCursorInsertsAtCaretAndKeepsCaretBeforeIt() {
			RichTextBox rb = box("hello world", 5);
			RTB.addAtCursor(rb, "ab");
			Assert.Equal("helloab world", rb.Text);
			Assert.Equal(5, rb.SelectionStart);
		}

		[Fact]
		public void addAtStartInsertsAtZeroAndPutsCaretBack() {
			RichTextBox rb = box("abc", 2);
			RTB.addAtStart(rb, "x");
			Assert.Equal("xabc", rb.Text);
			Assert.Equal(2, rb.SelectionStart);
		}

		[Fact]
		public void addAtPosInsertsAtIndexAndPutsCaretBack() {
			RichTextBox rb = box("abcd", 3);
			RTB.addAtPos(rb, 1, "x");
			Assert.Equal("axbcd", rb.Text);
			Assert.Equal(3, rb.SelectionStart);
		}

		[Fact]
		public void addBeforeBeginInsertsBeforeTheCommand() {
			RichTextBox rb = box("\\documentclass{beamer}\n\\begin{document}\n", 0);
			RTB.addBeforeBegin(rb, "\\usetheme{x}\n");
			Assert.Equal("\\documentclass{beamer}\n\\usetheme{x}\n\\begin{document}\n", rb.Text);
		}

		[Fact]
		public void addBeforeBeginWithoutCommandShowsBoxAndChangesNothing() {
			RichTextBox rb = box("\\documentclass{beamer}\n", 0);
			bool shown = false;
			// addBeforeBegin blocks while its message box is open. The form-based timer still
			// ticks through that modal loop, which lets the test record the box and close it.
			Timer timer = new Timer { Interval = 200 };
			timer.Tick += (s, e) => {
				if (Application.OpenForms.Count > 0) {
					shown = true;
					Application.OpenForms[0].Close();
				}
			};
			timer.Start();
			RTB.addBeforeBegin(rb, "x");
			timer.Stop();
			Assert.True(shown);
			Assert.Equal("\\documentclass{beamer}\n", rb.Text);
		}

		[Fact]
		public void addAfterLastStringInsertsAfterLastWholeWordMatch() {
			// "x" matches as a whole word at 0 and 4 but not inside "xx" at 6. The last match ends
			// at 5, giving "x a xY xx b".
			RichTextBox rb = box("x a x xx b", 0);
			RTB.addAfterLastString(rb, "Y", "x");
			Assert.Equal("x a xY xx b", rb.Text);
		}

		[Fact]
		public void addAfterLastStringWithoutMatchInsertsAtCaret() {
			RichTextBox rb = box("a b", 1);
			RTB.addAfterLastString(rb, "Y", "x");
			Assert.Equal("aY b", rb.Text);
			Assert.Equal(1, rb.SelectionStart);
		}
	}
}
