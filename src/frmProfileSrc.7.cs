using System;
using System.Windows.Forms;
using System.Data.Common;

namespace QuavaLor
{
    public partial class frmProfileSrc : Form
    {
        //Для работы списка рубрик из приложения переопределим событие SelectedIndexChanged
        //на событие TextChanged

        //4-я Рубрика
        private void cbRubr4_TextChanged(object sender, EventArgs e)
        {
            // Clearing cbRubr5.Text below raises cbRubr5_TextChanged. This flag makes that handler
            // return at once, so it does not add oldRubr[4] to rubricFilter or rebuild the lists a
            // second time.
            if (bRubrLoad) return;
            
            //Если cbRubr4 очищен
            if (cbRubr4.Text == "")
            {
                // The context lives only for these lookups and is disposed when the block ends.
                using (dbCollector db = new dbCollector())
                {
                    // Heading 5 cannot be chosen without heading 4, so its field and group are
                    // hidden.
                    cbRubr5.Visible = false;//Скрываем 5-ю рубрику
                    gr4.Visible = false;

                    // Raise the flag only around the programmatic clear of heading 5. It must be
                    // lowered again before the lists are rebuilt, or later user edits of heading 5
                    // would be ignored.
                    bRubrLoad = true;

                    cbRubr5.Text = "";//Очищаем поле рубрики 5

                    bRubrLoad = false;
                    //Очищаем категории
                    lvCat.Items.Clear();

                    // Heading 5 nests under heading 4, so clearing heading 4 drops the categories
                    // of both levels.
                    arFilterCat4.Clear();//очищаем массив категорий 4

                    arFilterCat5.Clear();//очищаем массив категорий 5

                    
                    
                    //Рубрика 4 очищена рубрикой 3-й
                    if (oldRubr[3] != 0)
                    {
                        rubricFilter.Add(oldRubr[3]);//rubricFilter будет содержать исх. значения 

                        //рубрики-объекты
                        Rubrics rr3 = db.Rubrics.Find(oldRubr[3]);

                        //Добавляем в списки Item значения рубрик-объектов
                        cbRubr1.Items.Add(rr3.rubrName);

                        cbRubr2.Items.Add(rr3.rubrName);

                        cbRubr3.Items.Add(rr3.rubrName);
                    }

                    // Zero in oldRubr means no heading was stored for that level, so only a
                    // non-zero value is looked up and added.
                    if (oldRubr[4] != 0)
                    {
                        Rubrics rr4 = db.Rubrics.Find(oldRubr[4]);
                        cbRubr1.Items.Add(rr4.rubrName);

                        cbRubr2.Items.Add(rr4.rubrName);
                        rubricFilter.Add(oldRubr[4]);
                    }
                    //Очищаем списки
                    cbRubr1.Items.Clear();

                    cbRubr2.Items.Clear();

                    cbRubr3.Items.Clear();

                    cbRubr4.Items.Clear();
                    //Формируем новый перечень заполненных рубрик
                    foreach (int i in rubricFilter)
                    {
                        // The heading lists are rebuilt from every id held in rubricFilter, so
                        // each list shows all free headings; below, headings 1-3 get back the
                        // ones their slots hold.
                        Rubrics rr = db.Rubrics.Find(i);

                        cbRubr1.Items.Add(rr.rubrName);

                        cbRubr2.Items.Add(rr.rubrName);

                        cbRubr3.Items.Add(rr.rubrName);

                        cbRubr4.Items.Add(rr.rubrName);

                    }
                    if (oldRubr[0] != 0) cbRubr1.Items.Add(db.Rubrics.Find(oldRubr[0]).rubrName);
                    if (oldRubr[1] != 0) cbRubr2.Items.Add(db.Rubrics.Find(oldRubr[1]).rubrName);
                    if (oldRubr[2] != 0) cbRubr3.Items.Add(db.Rubrics.Find(oldRubr[2]).rubrName);
         
                    // Resetting to 0 marks levels 3 and 4 as having no stored heading, which the
                    // non-zero check relies on next time.
                    oldRubr[3] = 0;

                    oldRubr[4] = 0;//Сбрасываем в 0 посл. зн.

                    //*** rubricFilter будет "жить" до конца работы приложения
                }
                
            }
            
        }
        //5-я Рубрика

        private void cbRubr5_TextChanged(object sender, EventArgs e)
        {
            if (bRubrLoad) return;
            //Если cbRubr5 очищен
            if (cbRubr5.Text == "")
            {
                using (dbCollector db = new dbCollector())
                {
                    //Очищаем категории
                    lvCat.Items.Clear();

                    // Only level 5 depends on this field, so the other category arrays are kept.
                    arFilterCat5.Clear();//Также очищаем 5-й массив с категориями

                    
                    
                    //Рубрика 5 очищена рубрикой 4-й
                    if (oldRubr[4] != 0)
                    {
                        rubricFilter.Add(oldRubr[4]);//rubricFilter будет содержать исх. значения 
                        //рубрики-объекты
                        Rubrics rr4 = db.Rubrics.Find(oldRubr[4]);

                        //Добавляем в списки Item знач. рубрик-объектов
                        cbRubr1.Items.Add(rr4.rubrName);

                        cbRubr2.Items.Add(rr4.rubrName);

                        cbRubr3.Items.Add(rr4.rubrName);

                        cbRubr4.Items.Add(rr4.rubrName);
                    }

                    cbRubr1.Items.Clear();

                    cbRubr2.Items.Clear();

                    cbRubr3.Items.Clear();

                    cbRubr4.Items.Clear();

                    cbRubr5.Items.Clear();
                    //Формируем новый перечень заполненных рубрик
                    foreach (int i in rubricFilter)
                    {
                        Rubrics rr = db.Rubrics.Find(i);

                        cbRubr1.Items.Add(rr.rubrName);

                        cbRubr2.Items.Add(rr.rubrName);

                        cbRubr3.Items.Add(rr.rubrName);

                        cbRubr4.Items.Add(rr.rubrName);

                        cbRubr5.Items.Add(rr.rubrName);
                    }
                    // Headings 1-4 keep the ones their slots hold.
                    if (oldRubr[0] != 0) cbRubr1.Items.Add(db.Rubrics.Find(oldRubr[0]).rubrName);
                    if (oldRubr[1] != 0) cbRubr2.Items.Add(db.Rubrics.Find(oldRubr[1]).rubrName);
                    if (oldRubr[2] != 0) cbRubr3.Items.Add(db.Rubrics.Find(oldRubr[2]).rubrName);
                    if (oldRubr[3] != 0) cbRubr4.Items.Add(db.Rubrics.Find(oldRubr[3]).rubrName);
                    
                    // Resetting to 0 marks level 4 as having no stored heading.
                    oldRubr[4] = 0;//Сбрасываем в 0 посл. зн.
                    //*** rubricFilter будет "жить" до конца работы приложения
                }
                
            }

        }

        #region Сreating & Saving Profile
        //Tab для Создания Профиля
        private void tabControl2_Selecting(object sender, TabControlCancelEventArgs e)
        {

        }
//Назначение категории по рубрикам
        
        //Назначить категории
        private void butAssign_Click(object sender, EventArgs e)
        {
            butNext.Visible = true;

            butAssign.Visible = false;
            
            bProfile = true;

            // The count only drives the warning. Assignment still runs afterwards, so with nothing
            // ticked the chosen array ends up empty.
            int nChecked = 0;
            //Проходим все Items в lsCat
            foreach(ListViewItem lvi in lvCat.Items)
            {
                if (lvi.Checked) nChecked++;//Если Item назначен кол-во++
            }
 
                //Запрашиваем ввод хотя бы одной категории
                if (nChecked == 0)
                {
                    MessageBox.Show("Не назначены категории !");
                }
            

            //Выполняем обработку массивов категорий в соответствии с фильтародом
            switch (curFilter)
            {
                // curFilter chooses which of the five category arrays receives the ticked ids. Any
                // value outside 1 to 5 leaves every array unchanged.
                case 1:
                    //фильтр rubrFilter1 назначен
                    //Присваиваеем массиву arFilternRubr1
                    //значения категорий с назначениями из таблицы
                    arFilterCat1.Clear();//Чистим массив

                    // The second subitem holds the category id as text. Convert.ToInt32 throws if
                    // that text is not a whole number, and the index throws if the item has fewer
                    // than two subitems.
                    foreach (ListViewItem lvi in lvCat.Items)
                    {
                        if (lvi.Checked)
                            arFilterCat1.Add(Convert.ToInt32(lvi.SubItems[1].Text));
                        //Присваиваем массиву ид категорий
                    }

                    break;//завершение обработки фильтра rubrFilter1

                //Say the same as For Filter rubrFilter1
                case 2:
                    arFilterCat2.Clear();

                    foreach (ListViewItem lvi in lvCat.Items)
                    {
                        if (lvi.Checked)
                            arFilterCat2.Add(Convert.ToInt32(lvi.SubItems[1].Text));
                        //Присваиваем массиву ид категорий

                    }

                    break;

                //Say the same as For Filter rubrFilter1
                case 3:
                    arFilterCat3.Clear();

                    foreach (ListViewItem lvi in lvCat.Items)
                    {
                        if (lvi.Checked)
                            arFilterCat3.Add(Convert.ToInt32(lvi.SubItems[1].Text));
                        //Присваиваем массиву ид категорий

                    }

                    break;

                //Say the same as For Filter rubrFilter1
                case 4:
                    arFilterCat4.Clear();

                    foreach (ListViewItem lvi in lvCat.Items)
                    {
                        if (lvi.Checked)
                            arFilterCat4.Add(Convert.ToInt32(lvi.SubItems[1].Text));
                        //Присваиваем массиву ид категорий

                    }

                    break;

                //Say the same as For Filter rubrFilter1
                case 5:
                    arFilterCat5.Clear();

                    foreach (ListViewItem lvi in lvCat.Items)
                    {
                        if (lvi.Checked)
                            arFilterCat5.Add(Convert.ToInt32(lvi.SubItems[1].Text));
                        //Присваиваем массиву ид категорий

                    }

                    break;
            }

        }
        #endregion   

        #region Work with saved Profile
        //Если пользователь выбрал какой-либо запрос из сохраненных
        private void listProfilSets_SelectedIndexChanged(object sender, EventArgs e)
        {//выбран Сохраненный профиль
            ListView.SelectedListViewItemCollection sic = listProfilSets.SelectedItems;
            

            //Если выбран существующий профиль сделать функциональной кнопку стереть
            if (listProfilSets.SelectedIndices.Count != 0)
            {
                butDel.Visible = true;
                // Picking a saved profile marks the screen as not holding a new profile. Editing a
                // name or ticking a category sets bProfile again.
                bProfile = false;
            }
            else
            {
                butDel.Visible = false;

            }

        }
        #endregion

        //Если изменено хотя бы одно из названий профиля
        private void tbName1_TextChanged(object sender, EventArgs e)
        {
            bProfile = true;
        }

        private void tbName2_TextChanged(object sender, EventArgs e)
        {
            bProfile = true;
        }

        private void tbName3_TextChanged(object sender, EventArgs e)
        {
            bProfile = true;
        }

        private void tbName4_TextChanged(object sender, EventArgs e)
        {
            bProfile = true;
        }

        private void tbName5_TextChanged(object sender, EventArgs e)
        {
            bProfile = true;
        }

        //Состояние категории в списке : если отмечено - выбрано - синий цвет
        private void lvCat_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Loading a profile ticks items in code, and each tick raises ItemChecked. While
            // bCatLoad is set, those ticks leave the selection, the buttons and bProfile
            // untouched.
            if (!bCatLoad)//выставление галочек в lvCat при загрузке профиля
                //не отрабатывается
            {
                if (e.Item.Checked)
                {
                    e.Item.Selected = true;//Назначена - закраситься синим
                }
                else
                {
                    e.Item.Selected = false;//Не назначена
                }

                // Any manual tick or untick puts the screen back into the assign step, so the
                // change has to be confirmed with butAssign before butNext returns.
                butAssign.Visible = true;
                butNext.Visible = false;

                bProfile = true;//Значит был создан какой-то профиль
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
