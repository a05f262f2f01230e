namespace QuavaLor
{
    /// <summary>
    /// Asks for a profile's name: the name dialog with its own title and prompt. The caller sets
    /// tbName and reads it after OK. It is created once per profile window and reused: closing only
    /// hides a modal dialog, it is not disposed.
    /// </summary>
    public class frmProfilName : frmName
    {
        public frmProfilName()
        {
            Text = "Сохранение профиля";
            label1.Text = "Имя профиля";
        }
    }
}
