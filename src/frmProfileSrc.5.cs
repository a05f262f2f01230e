/*
 * Builds a category tree for a profile from Cat4Cell rows, then opens a new tree window. The top
 * level takes the categories of rubric r1, either from every row of the chosen sets or only from
 * the filtered cells. arCell1 then lists each category's cells and stays parallel to arCat1 by
 * index. For each later rubric r2–r5 that is non-zero, the cells of the level before are regrouped
 * by their category in that rubric, filling the next arCat and arCell pair in turn. The data
 * context is disposed before the old window is replaced.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO; // для считывания файла
using System.Diagnostics; // для отлова исключений
using System.Xml; //для работы с XML
using System.Collections.Generic; //для задания коллекций
using System.Linq;

namespace QuavaLor
{
    public partial class frmProfileSrc:Form
    {
    #region Построитель дерева
public void TreeOpen()
		{
			// Index into the previous level's cell lists while walking the category groups of the
			// next level; it is reset to 0 before each regrouping pass.
			int j;
			//Для связки line+point
			ArrayList buf = new ArrayList();
			// Collects the distinct categories of one cell list and is replaced with a new list
			// after each group is stored, so no stored group is shared.
			ArrayList buf2 = new ArrayList();
			// All ten result lists are cleared, so a repeated call rebuilds the tree from scratch;
			// levels whose rubric is 0 stay empty.
			arCat1.Clear();
			arCat2.Clear();
			arCat3.Clear();
			arCat4.Clear();
			arCat5.Clear();

			arCell1.Clear();
			arCell2.Clear();
			arCell3.Clear();
			arCell4.Clear();
			arCell5.Clear();
			// One data context serves every query below and is disposed in the finally block even
			// if a query throws.
			dbCollector db = new dbCollector();
			try
			{
				#region Уровень 1
				#region Если фильтр не задан
				// Without a filter, the top level comes from every row in the selected sets that
				// belongs to rubric r1.
				if (arFilter.Count == 0)
				{
					foreach (int s in set)
					{
						//последовательности одного уровня
						var pol = from p in db.Cat4Cell
								  where (p.setId == s)&&(p.rubrId == r1)
								  select p;
						foreach (var vi in pol)
						{
							Cat4Cell r;
							r = vi;
                            // Each category is taken once, however many rows share it.
                            if (!arCat1.Contains(r.catId))
                                arCat1.Add(r.catId);
						}
					}
				}
				#endregion
				#region Если фильтр задан
				else
				{
					// With a filter, only the first r1 row of each filtered cell counts, so a cell
					// adds at most one top-level category.
					foreach (int fil in arFilter)
					{
						//последовательности одного уровня
						var pol = (from p in db.Cat4Cell
								   where (p.cellId == fil) && (p.rubrId == r1)
								   select p).FirstOrDefault();

						if (pol != null)
                            if (!arCat1.Contains(pol.catId))
                                arCat1.Add(pol.catId);
					}
				}
				#endregion
				#endregion
				#region Уровень 2
				#region Если фильтр не задан
				if (arFilter.Count == 0)
				{
					// arCell1 gets exactly one list per arCat1 entry, in the same order; the index
					// j below depends on this.
					foreach (int cat in arCat1)
					{
						foreach (int s in set)
						{
							//последовательности одного уровня
							var pol = from p in db.Cat4Cell
									  where (p.setId == s) && (p.catId == cat)
									  select p;
							foreach (var vi in pol)
							{
								Cat4Cell r;
								r = vi;
								// Duplicates are not removed here: a cell is added once for each
								// matching row or set.
								buf.Add(r.cellId);
							}
						}
						arCell1.Add(buf);
						buf = new ArrayList();
					}
				}
				#endregion
				#region Если фильтр задан
				else
				{
					foreach (int cat in arCat1)
					{
						//прошлись по каждому фильтру
						foreach (int fil in arFilter)
						{
							//последовательности одного уровня
							var pol = (from p in db.Cat4Cell
									   where (p.cellId == fil) && (p.catId == cat)
									   select p).FirstOrDefault();
							// A filtered cell outside this category adds nothing, so a category's
							// list can be empty.
							if (pol != null)
								buf.Add(pol.cellId);
						}
						arCell1.Add(buf);
						buf = new ArrayList();
					}
				}
				#endregion
				#endregion
				#region Уровни 3 и 4
				// Each deeper level reads only the cell lists of the level before it; if r2 is 0,
				// arCell2 stays empty and the r3–r5 passes produce nothing.
				if (r2 != 0)
				{
					//3 уровень
					#region
					foreach (ArrayList b in arCell1)
					{
						foreach (int cell in b)
						{
							//последовательности одного уровня
							var pol = (from p in db.Cat4Cell
									   where (p.cellId == cell) && (p.rubrId == r2)
									   select p).FirstOrDefault();
							// Only the first r2 row of each cell is used, and each category is
							// kept once per group.
							if (pol != null)
								if (!buf2.Contains(pol.catId))
								{
									buf2.Add(pol.catId);
								}
						}
						if (buf2 != null)
							arCat2.Add(buf2);
						else
							arCat2.Add(0);
						buf2 = new ArrayList();
					}
					//заполнение ячеек (элементов 3-го уровня)
					j = 0;
					// For example, arCell1 = [[10,11],[12]] with r2 categories 10→5, 11→6 and 12→5
					// gives arCat2 = [[5,6],[5]] and arCell2 = [[10],[11],[12]].
					foreach (ArrayList c in arCat2)
					{
						foreach (int cat in c)
						{
							//создали список ячеек
							ArrayList bach = new ArrayList();
							foreach (int cell in ((ArrayList)arCell1[j]))
							{
								//последовательности одного уровня
								var pol = from p in db.Cat4Cell
										  where (p.cellId == cell) && (p.catId == cat)
										  select p;
								foreach (var vi in pol)
								{
									Cat4Cell ras;
									ras = vi;
									bach.Add(ras.cellId);
								}
							}
							if (bach != null)
							{
								// arCell2 gets one list per category, flattened across groups, so
								// it lines up with the categories of all arCat2 groups read in
								// order, not with arCat2 itself.
								arCell2.Add(bach);
								bach = new ArrayList();
							}
						}
						// j moves once per group, keeping it aligned with arCell1.
						j++;
					}
					#endregion
				}           
				//4 уровень
				if (r3 != 0)
				{
					#region
					// Same regrouping as level 3, with rubric r3: arCat3 gets one group per
					// arCell2 entry, and arCell3 gets one list per category in those groups.
					foreach (ArrayList b in arCell2)
					{
						foreach (int cell in b)
						{
							//последовательности одного уровня
							var pol = (from p in db.Cat4Cell
									   where (p.cellId == cell) && (p.rubrId == r3)
									   select p).FirstOrDefault();
							if (pol != null)
								if (!buf2.Contains(pol.catId))
								{
									buf2.Add(pol.catId);
								}
						}
						if (buf2 != null)
							arCat3.Add(buf2);
						else
							arCat3.Add(0);
						buf2 = new ArrayList();
					}
					//заполнение ячеек (элементов 4-го уровня)
					j = 0;
					foreach (ArrayList c in arCat3)
					{
						foreach (int cat in c)
						{
							//создали список ячеек
							ArrayList bach = new ArrayList();
							foreach (int cell in ((ArrayList)arCell2[j]))
							{
								//последовательности одного уровня
								var pol = from p in db.Cat4Cell
										  where (p.cellId == cell) && (p.catId == cat)
										  select p;
								foreach (var vi in pol)
								{
									Cat4Cell ras;
									ras = vi;
									bach.Add(ras.cellId);
								}
							}
							if (bach != null)
							{
								arCell3.Add(bach);
								bach = new ArrayList();
							}
						}
						j++;
					}
					#endregion
				}
				//5 уровень
				if (r4 != 0)
				{
					#region
					// Same regrouping with rubric r4, from arCell3 into arCat4 and arCell4.
					foreach (ArrayList b in arCell3)
					{
						foreach (int cell in b)
						{
							//последовательности одного уровня
							var pol = (from p in db.Cat4Cell
									   where (p.cellId == cell) && (p.rubrId == r4)
									   select p).FirstOrDefault();
							if (pol != null)
								if (!buf2.Contains(pol.catId))
								{
									buf2.Add(pol.catId);
								}
						}
						if (buf2 != null)
							arCat4.Add(buf2);
						else
							arCat4.Add(0);
						buf2 = new ArrayList();
					}
					j = 0;
					foreach (ArrayList c in arCat4)
					{
						foreach (int cat in c)
						{
							//создали список ячеек
							ArrayList bach = new ArrayList();
							foreach (int cell in ((ArrayList)arCell3[j]))
							{
								//последовательности одного уровня
								var pol = from p in db.Cat4Cell
										  where (p.cellId == cell) && (p.catId == cat)
										  select p;
								foreach (var vi in pol)
								{
									Cat4Cell ras;
									ras = vi;
									bach.Add(ras.cellId);
								}
							}
							if (bach != null)
							{
								arCell4.Add(bach);
								bach = new ArrayList();
							}
						}
						j++;
					}
					#endregion
				}
				//6 уровень
				if (r5 != 0)
				{
					#region
					// Same regrouping with rubric r5, from arCell4 into arCat5 and arCell5; no
					// deeper level is built.
					foreach (ArrayList b in arCell4)
					{
						foreach (int cell in b)
						{
							//последовательности одного уровня
							var pol = (from p in db.Cat4Cell
									   where (p.cellId == cell) && (p.rubrId == r5)
									   select p).FirstOrDefault();
							if (pol != null)
								if (!buf2.Contains(pol.catId))
								{
									buf2.Add(pol.catId);
								}
						}
						if (buf2 != null)
							arCat5.Add(buf2);
						else
							arCat5.Add(0);
						buf2 = new ArrayList();
					}
					j = 0;
					foreach (ArrayList c in arCat5)
					{
						foreach (int cat in c)
						{
							//создали список ячеек
							ArrayList bach = new ArrayList();
							foreach (int cell in ((ArrayList)arCell4[j]))
							{
								//последовательности одного уровня
								var pol = from p in db.Cat4Cell
										  where (p.cellId == cell) && (p.catId == cat)
										  select p;
								foreach (var vi in pol)
								{
									Cat4Cell ras;
									ras = vi;
									bach.Add(ras.cellId);
								}
							}
							if (bach != null)
							{
								arCell5.Add(bach);
								bach = new ArrayList();
							}
						}
						j++;
					}
					#endregion
				}
				#endregion
			}
			finally
			{
				// Disposal runs even on failure, but the window below is rebuilt only if every
				// query succeeded.
				if (db != null)
					((IDisposable)db).Dispose();
			}
			//перерисовка окна
			if (ft != null) ft.Dispose();     //Закрываем предыдущее окно
			// A new window replaces the previous one on each call, so ft always refers to the
			// latest one.
			ft = new frmTree(this, fm);
			ft.Text = "Профиль \"" + strProf + "\"";
			ft.Show();
            
		}
        #endregion
    }
}
