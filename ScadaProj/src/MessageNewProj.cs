/*
 * Asks whether to create a new system. The form has no handlers of its own, so the caller reads
 * its DialogResult, OK or Cancel.
 */
using System.Windows.Forms;

namespace ScadaProj
{
    /// <summary>
    /// Подтверждение создания новой системы: OK - текущая система удаляется.
    /// </summary>
    public class MessageNewProj : Form
    {
        public MessageNewProj()
        {
            // Each button's DialogResult closes the modal dialog with that result, and
            // AcceptButton and CancelButton bind the buttons to Enter and Esc.
            Button btOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(60, 60) };
            Button btCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(160, 60) };
            Controls.Add(new Label { Text = "Создать новую систему? Текущая система будет удалена.", Location = new System.Drawing.Point(10, 15), Size = new System.Drawing.Size(280, 30) });
            Controls.Add(btOk);
            Controls.Add(btCancel);
            AcceptButton = btOk;
            CancelButton = btCancel;
            ClientSize = new System.Drawing.Size(300, 100);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Новая система";
        }
    }
}
