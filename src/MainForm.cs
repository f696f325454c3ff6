/*
 * Runs the comparison window. Opened files become Article objects held in arrayArticles, in step
 * with the checked list, whose check boxes switch each article's Enable flag. Compare scores every
 * pair of enabled articles with CompareArticle.GetSameRate and lists the results, keeping their
 * SameRate objects in arrayRates at the same indices. Choosing a result selects its first article
 * and shows both texts with their shared words in red. Selecting an article loads its text into
 * the left box, which Save writes back to the file.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CompareWord
{
    /// <summary>
    /// Main window: the open articles, their rates, and the two texts with their shared words in red.
    /// </summary>
    class MainForm : Form
    {
        internal CheckedListBox checkedListBoxArticles = new CheckedListBox();
        internal ListBox listBoxRates = new ListBox();
        internal RichTextBox richTextBoxLeft = new RichTextBox();
        internal RichTextBox richTextBoxRight = new RichTextBox();
        ToolStrip toolStrip = new ToolStrip();
        /// <summary>
        /// Articles in the same order as the checked list's items, so one index serves both lists,
        /// and every add or remove must touch both.
        /// </summary>
        ArrayList arrayArticles = new ArrayList();
        /// <summary>
        /// SameRate results at the same indices as the items of listBoxRates.
        /// </summary>
        ArrayList arrayRates = new ArrayList();
        /// <summary>
        /// Next article number. It only grows, so a deleted article's number is not reused and a
        /// number can differ from the list index.
        /// </summary>
        int nnextno = 1;

        public MainForm()
        {
            this.Text = "CompareWord";
            this.Size = new Size(900, 600);

            this.toolStrip.Items.Add("Open...", null, new EventHandler(this.buttonOpen_Click));
            this.toolStrip.Items.Add("Save", null, new EventHandler(this.buttonSave_Click));
            this.toolStrip.Items.Add("Save As...", null, new EventHandler(this.buttonSaveAs_Click));
            this.toolStrip.Items.Add("Delete", null, new EventHandler(this.buttonDelete_Click));
            this.toolStrip.Items.Add("Compare", null, new EventHandler(this.buttonCompare_Click));

            this.checkedListBoxArticles.SelectedIndexChanged += new EventHandler(this.checkedListBoxArticles_SelectedIndexChanged);
            this.checkedListBoxArticles.ItemCheck += new ItemCheckEventHandler(this.checkedListBoxArticles_ItemCheck);
            this.checkedListBoxArticles.Dock = DockStyle.Left;
            this.checkedListBoxArticles.Width = 200;
            this.listBoxRates.Dock = DockStyle.Bottom;
            this.listBoxRates.Height = 150;
            this.listBoxRates.SelectedIndexChanged += new EventHandler(this.listBoxRates_SelectedIndexChanged);

            this.richTextBoxLeft.Dock = DockStyle.Fill;
            this.richTextBoxRight.Dock = DockStyle.Right;
            this.richTextBoxRight.Width = 340;
            this.richTextBoxRight.ReadOnly = true;

            // Docking takes the last added control first.
            this.Controls.Add(this.richTextBoxLeft);
            this.Controls.Add(this.richTextBoxRight);
            this.Controls.Add(this.checkedListBoxArticles);
            this.Controls.Add(this.listBoxRates);
            // Added last, the tool strip takes its band first. The rate list then takes the
            // bottom, the article list the left edge, the right box its 340 pixels, and the left
            // box the rest.
            this.Controls.Add(this.toolStrip);
        }

        public void OpenArticles(string[] strpaths)
        {
            foreach (string strpath in strpaths)
            {
                Article article = new Article(strpath, this.nnextno++);
                article.Enable = true;
                // The article goes into arrayArticles before its checked item is added, so a check
                // event for the new item finds the article at the same index. Enable is set to
                // match the item being added checked.
                this.arrayArticles.Add(article);
                this.checkedListBoxArticles.Items.Add(article.ArticleNo + ": " + Path.GetFileName(strpath), true);
            }
            // Mono does not repaint the last item's check box otherwise.
            this.checkedListBoxArticles.Invalidate();
        }

        Article SelectedArticle()
        {
            int nindex = this.checkedListBoxArticles.SelectedIndex;
            if (nindex < 0)
                return null;
            return (Article)this.arrayArticles[nindex];
        }

        /// <summary>
        /// Maps an article number back to its position, since deletions shift positions away from
        /// numbers. Gives -1 when no open article has that number.
        /// </summary>
        int IndexOfArticle(int narticleno)
        {
            for (int i = 0; i < this.arrayArticles.Count; i++)
            {
                if (((Article)this.arrayArticles[i]).ArticleNo == narticleno)
                    return i;
            }
            return -1;
        }

        void buttonOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = true;
            if (dialog.ShowDialog() == DialogResult.OK)
                this.OpenArticles(dialog.FileNames);
        }

        void buttonSave_Click(object sender, EventArgs e)
        {
            Article article = this.SelectedArticle();
            if (article != null)
                article.Save(this.richTextBoxLeft.Text);
        }

        void buttonSaveAs_Click(object sender, EventArgs e)
        {
            Article article = this.SelectedArticle();
            if (article == null)
                return;
            SaveFileDialog dialog = new SaveFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
                article.SaveAs(dialog.FileName);
        }

        void buttonDelete_Click(object sender, EventArgs e)
        {
            Article article = this.SelectedArticle();
            if (article == null)
                return;
            // Delete gives false once the file is already gone, and the article then stays in both
            // lists.
            if (!article.Delete())
            {
                MessageBox.Show("The file is already gone: " + article.Path);
                return;
            }
            this.arrayArticles.Remove(article);
            this.checkedListBoxArticles.Items.RemoveAt(this.checkedListBoxArticles.SelectedIndex);
            this.richTextBoxLeft.Clear();
            // Rates are dropped because they may name the deleted article, which IndexOfArticle
            // would no longer find.
            this.arrayRates.Clear();
            this.listBoxRates.Items.Clear();
        }

        internal void buttonCompare_Click(object sender, EventArgs e)
        {
            this.arrayRates.Clear();
            this.listBoxRates.Items.Clear();
            for (int i = 0; i < this.arrayArticles.Count; i++)
            {
                // Starting j at i + 1 scores each unordered pair once and never an article against
                // itself, so three enabled articles give three rates.
                for (int j = i + 1; j < this.arrayArticles.Count; j++)
                {
                    Article article1 = (Article)this.arrayArticles[i];
                    Article article2 = (Article)this.arrayArticles[j];
                    if (!article1.Enable || !article2.Enable)
                        continue;
                    SameRate rate = CompareArticle.GetSameRate(article1, article2);
                    this.arrayRates.Add(rate);
                    this.listBoxRates.Items.Add(rate.narticle1 + " - " + rate.narticle2 + ": " + rate.nrate + "%");
                }
            }
        }

        void checkedListBoxArticles_SelectedIndexChanged(object sender, EventArgs e)
        {
            Article article = this.SelectedArticle();
            if (article != null)
                this.richTextBoxLeft.Text = article.Contents;
        }

        /// <summary>
        /// ItemCheck is raised before the check changes, so the new state comes from NewValue
        /// rather than from the list.
        /// </summary>
        void checkedListBoxArticles_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            ((Article)this.arrayArticles[e.Index]).Enable = e.NewValue == CheckState.Checked;
        }

        void listBoxRates_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 means no rate is selected, so there is nothing to show.
            if (this.listBoxRates.SelectedIndex < 0)
                return;
            SameRate rate = (SameRate)this.arrayRates[this.listBoxRates.SelectedIndex];
            int nindex1 = this.IndexOfArticle(rate.narticle1);
            Article article1 = (Article)this.arrayArticles[nindex1];
            Article article2 = (Article)this.arrayArticles[this.IndexOfArticle(rate.narticle2)];
            // The article is selected first so that its own handler loads the plain text into the
            // left box. ShowHighLights then rewrites that box with colours; the reverse order
            // would let the handler overwrite the coloured text.
            this.checkedListBoxArticles.SelectedIndex = nindex1;
            this.ShowHighLights(this.richTextBoxLeft, article1, article2);
            this.ShowHighLights(this.richTextBoxRight, article2, article1);
        }

        void ShowHighLights(RichTextBox richTextBox, Article article, Article other)
        {
            HighLightPositions highlights = new HighLightPositions();
            CompareArticle.GetHighLights(article, other, highlights);
            // The text is set before any colouring, since setting it replaces what the box held.
            richTextBox.Text = article.Contents;
            for (int i = 0; i < highlights.Count(); i++)
            {
                HighLight highlight = highlights.Get(i);
                // EndPos is exclusive, so 'cat' from 4 to 7 selects three characters.
                richTextBox.Select(highlight.StartPos, highlight.EndPos - highlight.StartPos);
                richTextBox.SelectionColor = Color.Red;
            }
        }
    }
}
