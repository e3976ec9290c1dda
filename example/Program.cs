/*
 * Builds a window with a RichTextBox that fills it and seeds it with a small beamer document. It
 * then applies each RTB insertion helper in turn and highlights a word once the form is shown.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TexSlider {
	static class Program {
		static void Main() {
			Form form = new Form { Text = "RTB example", Width = 500, Height = 400 };
			RichTextBox rb = new RichTextBox { Dock = DockStyle.Fill };
			form.Controls.Add(rb);
			rb.Text = "\\begin{document}\n\\begin{frame}\nFirst slide\n\\end{frame}\n\\end{document}\n";
			RTB.addAtStart(rb, "\\documentclass{beamer}\n");
			RTB.addBeforeBegin(rb, "\\usetheme{default}\n");
			// The index is read after the two earlier insertions have shifted the text, so these
			// calls depend on their order.
			RTB.addAtPos(rb, rb.Text.IndexOf("First"), "Hello.\n");
			RTB.addAfterLastString(rb, "\n\\begin{frame}\nSecond slide\n\\end{frame}", "\\end{frame}");
			rb.SelectionStart = rb.TextLength;
			RTB.addAtCursor(rb, "% end of slides\n");
			// Under Mono, colour set before the form is shown is lost.
			form.Shown += (s, e) => RTB.intelligentHightlight(rb, Color.Red, "slide");
			Application.Run(form);
		}
	}
}
