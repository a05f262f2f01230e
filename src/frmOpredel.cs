/*
 * Runs a two-pane editor for rubrics and their categories, stored through short-lived dbCollector
 * contexts. Loading fills the rubric list. Selecting a rubric saves its ID and row in fields and
 * refills the category list, and selecting a category does the same for the category. The create,
 * delete and rename handlers then act on whatever those fields hold, so a selection must come
 * first. Names are entered through the main form's shared dialog fm.fn, and new records are
 * stamped with fm.strMAC. Closing is blocked while any rubric has no categories.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.Entity;
using System.IO.Ports;

namespace QuavaLor
{
    public partial class frmOpredel : Form
    {
        /// <summary>
        /// Main form that supplies the shared name dialog fn and the strMAC value written to new
        /// rubrics and categories.
        /// </summary>
        frmMain fm;
        /// <summary>
        /// ID of the selected rubric, read from the row's hidden second column; category creation,
        /// rubric deletion and rubric renaming all use it.
        /// </summary>
        public int idRubr;
        public string id1Rubr;
        /// <summary>
        /// ID of the selected category; category deletion and renaming use it.
        /// </summary>
        int idCateg;
        /// <summary>
        /// Text of the selected rubric row, set on each rubric selection.
        /// </summary>
        public string nameRubr;
        /// <summary>
        /// Last selected category row; the category delete removes this row from the screen.
        /// </summary>
        private ListViewItem lvi;
        // Selected rubric row; the rubric delete removes this row from the screen.
        private ListViewItem lviRubr;
        /// <summary>
        /// Selection collection captured from listRubr when a rubric is chosen.
        /// </summary>
        ListView.SelectedListViewItemCollection selItem;

        /// <summary>
        /// Takes the main form so its dialog and strMAC can be reached from the handlers.
        /// </summary>
        public frmOpredel(frmMain FM)
        {
            InitializeComponent();
            fm = FM;
        }

        private void frmOpredel_Load(object sender, EventArgs e)
        {
            RubricsLoad();
        }

        // ********************* RUBRICS ***************************************

        // загрузить списки рубр и категорий
        private void RubricsLoad()
        {
            // Appends rows without clearing the list, so any caller after the first load must
            // clear listRubr first, as the create handler does.
            using (dbCollector db = new dbCollector())
            {
                foreach (var rub in db.Rubrics)
                {
                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = rub.rubrName;
                    // The database ID goes into the second subitem, whose column has width 0, and
                    // selection handlers parse it back with Convert.ToInt32.
                    lvi.SubItems.Add(rub.ID.ToString());
                    listRubr.Items.Add(lvi);
                }
            }
        }







        // выбор рубрики
        private void listRubr_SelectedIndexChanged(object sender, EventArgs e)
        {
            butRubrDelete.Visible = true;
            // listRubr has MultiSelect off, so the count is 0 or 1; the event also fires when the
            // selection is cleared, and the else branch then empties the category pane and hides
            // its buttons.
            if (listRubr.SelectedItems.Count != 0)
            {
                butRubrDelete.Visible = true;
                butCategCreate.Visible = true;
                selItem = listRubr.SelectedItems;
                // Cleared first so the pane shows only the categories of the rubric just chosen.
                listCateg.Items.Clear();
                using (dbCollector db = new dbCollector())
                { 
                    // проходим по всем выделенным рубрикам (обычно - 1)
                    foreach (ListViewItem lString in selItem)
                    {
                        nameRubr = lString.Text;
                        idRubr = Convert.ToInt32(lString.SubItems[1].Text);
                        Rubrics r = db.Rubrics.Find(idRubr);
                        lviRubr = lString;
                        // проходим по всем категориям для найденной рубрики
                        foreach (Categories c in db.Categories.Where(p => p.rubrId == idRubr))
                        {
                            ListViewItem lvi = new ListViewItem();
                            listCateg.Items.Add(lvi);
                            lvi.Text = c.catName;
                            lvi.SubItems.Add(c.ID.ToString());
                        }
                    }
                }
            }
            else
            {
                listCateg.Items.Clear();
                butRubrDelete.Visible = false;
                butCategCreate.Visible = false;
                butCategDelete.Visible = false;
            }
        }

        // выбор категории
        private void listCateg_SelectedIndexChanged(object sender, EventArgs e)
        {
            // проходим по всем выделенным категориям
            ListView.SelectedListViewItemCollection c = listCateg.SelectedItems;
            // listCateg allows multiple selection; the loop leaves idCateg and lvi on the last
            // selected row, so delete and rename act on that one only.
            if (listCateg.SelectedItems.Count != 0)
            {
                foreach (ListViewItem lString in c)
                {
                    idCateg = Convert.ToInt32(lString.SubItems[1].Text);
                    lvi = lString;
                }
                butCategDelete.Visible = true;
            }
            else
            {
                butCategDelete.Visible = false;
            }
        }

        private void butRubrCreate_Click(object sender, EventArgs e)
        {
            string OldName = "";
            // The dialog instance is shared with category creation, so its title, label and text
            // are reset before every use.
            fm.fn.Text = "Новая рубрика";
            fm.fn.label1.Text = "Имя рубрики";
            fm.fn.tbName.Text = "";
            if (DialogResult.OK == fm.fn.ShowDialog())
            {
                OldName = fm.fn.tbName.Text;
                // Clicking OK with an empty name shows an error and returns before the list reload
                // below.
                if (OldName == "")
                {
                    MessageBox.Show("Не введено имя рубрики !", "Ошибка !", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                using (dbCollector db = new dbCollector())
                {
                    Rubrics r = new Rubrics { rubrName = OldName };
                    db.Rubrics.Add(r);
                    // This first save assigns r.ID, which the Find below needs.
                    db.SaveChanges();
                    // Reads back the newly added rubric by its generated ID so MAC can be set on
                    // it in a second save.
                    Rubrics rub = db.Rubrics.Find(r.ID);
                    rub.MAC = fm.strMAC;
                    db.Entry(rub).State = EntityState.Modified;
                    db.SaveChanges();
                }
            }
            // The whole list is rebuilt after the dialog closes, whether or not a rubric was
            // added.
            listRubr.Items.Clear();
            RubricsLoad();
        }

        // удаление рубрики
        private void butRubrDelete_Click(object sender, EventArgs e)
        {
            // удаление рубрики
            if (DialogResult.Yes == MessageBox.Show("Действительно удалить эту рубрику ?", "Удаление", MessageBoxButtons.YesNo,MessageBoxIcon.Question))
            {
                using (dbCollector db = new dbCollector())  
                {
                    // Every row tied to this rubric ID is marked for removal: the rubric itself,
                    // its categories, and the matching Rubr4Set, Cat4Set and Cat4Cell rows. The
                    // single SaveChanges at the end commits them together.
                    Rubrics rub = db.Rubrics.Where(p => p.ID == idRubr).First();
                    db.Rubrics.Remove(rub);
                    lviRubr.Remove();
                    // удаление безусловно связанных категорий
                    foreach (Categories c in db.Categories.Where(p => p.rubrId == idRubr))
                    {
                        db.Categories.Remove(c);
                    }
                    foreach (Rubr4Set r in db.Rubr4Set.Where(p => p.rubrId == idRubr))
                    {
                        db.Rubr4Set.Remove(r);
                    }
                    // удаление НЕ безусловно связанных категорий
                    foreach (Cat4Set c in db.Cat4Set.Where(p => p.rubrId == idRubr))
                    {
                        db.Cat4Set.Remove(c);
                    }
                    // удаление НЕ безусловно связанных категорий
                    foreach (Cat4Cell c in db.Cat4Cell.Where(p => p.rubrId == idRubr))
                    {
                        db.Cat4Cell.Remove(c);
                    }

                    db.SaveChanges();
                    // The category pane showed the deleted rubric's categories, so it is emptied.
                    listCateg.Items.Clear();
                }
            }
        }

        // создание категории
        private void butCategCreate_Click(object sender, EventArgs e)
        {
            string OldName = "";
            fm.fn.Text = "Новая категория";
            fm.fn.label1.Text = "Имя категории";
            fm.fn.tbName.Text = "";
            if (DialogResult.OK == fm.fn.ShowDialog())
            {
                OldName = fm.fn.tbName.Text;
                if (OldName == "")
                {
                    MessageBox.Show("Не введено имя категории !", "Ошибка !", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                using (dbCollector db = new dbCollector())
                {
                    // Duplicate names are checked only within the current rubric. For example, a
                    // category named A may exist in rubric 1 and rubric 2, but adding a second A
                    // to rubric 1 is refused.
                    foreach (Categories c in db.Categories.Where(p => p.rubrId == idRubr))
                    {
                        if (c.catName == OldName)
                        {
                            MessageBox.Show("В одной рубрике не могут быть одинаковые категории !", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    Categories cat = new Categories { catName = OldName, rubrId = idRubr, MAC = fm.strMAC };
                    db.Categories.Add(cat);
                    // After saving, cat.ID holds the generated key, which goes into the hidden
                    // column of the new row.
                    db.SaveChanges();
                        ListViewItem lvi = new ListViewItem();
                        lvi.Text = OldName;
                        lvi.SubItems.Add(cat.ID.ToString());
                        listCateg.Items.Add(lvi);
                }
            }
        }
        // удаление категории
        private void butCategDelete_Click(object sender, EventArgs e)
        {
            // удаление категории
            if (DialogResult.Yes == MessageBox.Show("Действительно удалить эту категорию ?", "Удаление", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                using (dbCollector db = new dbCollector())
                {
                    // ID is the key (Rubrics.Find uses it too), so this matches at most one
                    // category.
                    foreach (Categories c in db.Categories.Where(p => p.ID == idCateg))
                    {
                        db.Categories.Remove(c);
                    }
                    // удаление НЕ безусловно связанных категорий
                    foreach (Cat4Set c in db.Cat4Set.Where(p => p.catId == idCateg))
                    {
                        db.Cat4Set.Remove(c);
                    }
                    // удаление НЕ безусловно связанных категорий
                    foreach (Cat4Cell c in db.Cat4Cell.Where(p => p.catId == idCateg))
                    {
                        db.Cat4Cell.Remove(c);
                    }
                    db.SaveChanges();
                    // Drops the row captured at the last category selection from the screen.
                    lvi.Remove();
                }
            }
        }

        // при редактировании имени рубрики - запись в БД
        private void listRubr_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // A blank or single-space name is refused, and e.Label is null when the edit ends
            // without a change. CancelEdit puts the old text back.
            if (e.Label == "" || e.Label == " " || e.Label == null)
            {
                e.CancelEdit = true;
            }
            else
            {
                using (dbCollector db = new dbCollector())
                {
                    // The record is found by idRubr from the last selection, not by e.Item.
                    Rubrics c = db.Rubrics.Where(p => p.ID == idRubr).First();
                    c.rubrName = e.Label.ToString();
                    db.Entry(c).State = EntityState.Modified;
                    db.SaveChanges();
                }
            }
        }

        // при редактировании имени категории - запись в БД
        private void listCateg_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (e.Label == "" || e.Label == " "|| e.Label == null)
            {
                e.CancelEdit = true;
            }
            else
            {
                using (dbCollector db = new dbCollector())
                {
                    // As with rubrics, the category is found by idCateg from the last selection.
                    Categories c = db.Categories.Where(p => p.ID == idCateg).First();
                    c.catName = e.Label.ToString();
                    db.Entry(c).State = EntityState.Modified;
                    db.SaveChanges();
                }
            }
        }







        private void butExit_Click(object sender, EventArgs e)
        {

            using (dbCollector db = new dbCollector())
            {
                // Each rubric's categories are counted. At the first rubric with none, the error
                // is shown and the method returns before Close. For example, if rubric 2 of two
                // has no categories, the message appears and the form stays open.
                foreach (var r in db.Rubrics)
                {
                    if (db.Categories.Where(p => p.rubrId == r.ID).Count() == 0)
                    {
                        MessageBox.Show("У вас есть рубрики без категорий !", "Ошибка !", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            Close();
        }

    }
}
