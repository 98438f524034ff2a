using System.Windows.Forms;
using IxvoTro;
using Xunit;

// the error dialog the pane's HandleError shows: the log in view, and Continue taking the user back
public class DialogTests
{
    [Fact]
    public void ErrorDialogShowsTheLogAndContinueReturnsOk()
    {
        using (ExceptionForm form = new ExceptionForm("Stack Trace: at Check()", true))
        {
            string shown = null;
            form.Shown += (s, e) =>
            {
                shown = ((TextBox)form.Controls.Find("txtLogText", true)[0]).Text;
                ((Button)form.Controls.Find("btnCont", true)[0]).PerformClick();
            };

            Assert.Equal(DialogResult.OK, form.ShowDialog());
            Assert.Equal("Stack Trace: at Check()", shown);
        }
    }
}
