/*
 * Checks the shared-word rate, the highlight ranges, and the whole form flow from opening files to
 * red text.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace CompareWord.Tests
{
    public class CompareTests
    {
        static Article Open(string text, int no)
        {
            return new Article(ArticleTests.Write(text), no);
        }

        [Fact]
        public void GetSameRate_CountsSharedWordsOfBothArticles()
        {
            SameRate rate = CompareArticle.GetSameRate(Open("the cat sat", 4), Open("the dog sat down", 7));
            Assert.Equal(4, rate.narticle1);
            Assert.Equal(7, rate.narticle2);
            // 'the' and 'sat' match in both directions, so (2 + 2) * 100 / (3 + 4) gives 57 after
            // truncation.
            Assert.Equal(57, rate.nrate);
            Assert.Equal(0, CompareArticle.GetSameRate(Open("", 1), Open(" ,", 2)).nrate);
        }

        [Fact]
        public void GetHighLights_MarksEveryOccurrenceInTextOrder()
        {
            HighLightPositions highlights = new HighLightPositions();
            // This stale entry must be gone afterwards, since GetHighLights clears the collection
            // first.
            highlights.Add(0, 1);
            CompareArticle.GetHighLights(Open("the cat saw the hat", 1), Open("hat the", 2), highlights);
            // Both 'the' and 'hat' match, in text order: 'the' at 0 and 12, 'hat' at 16. 'cat' and
            // 'saw' do not match.
            int[] npositions = { 0, 3, 12, 15, 16, 19 };
            Assert.Equal(3, highlights.Count());
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(npositions[2 * i], highlights.Get(i).StartPos);
                Assert.Equal(npositions[2 * i + 1], highlights.Get(i).EndPos);
            }
        }

        static bool IsRed(RichTextBox richTextBox, int nstartpos, int nlength)
        {
            richTextBox.Select(nstartpos, nlength);
            // ARGB values are compared because Color equality also checks whether a colour is
            // named, which a colour read back from the box need not be.
            return richTextBox.SelectionColor.ToArgb() == Color.Red.ToArgb();
        }

        [Fact]
        public void MainForm_ComparesCheckedArticlesAndColoursSharedWords()
        {
            MainForm form = new MainForm();
            form.OpenArticles(new string[] { ArticleTests.Write("the cat sat"), ArticleTests.Write("a dog"), ArticleTests.Write("the cat") });
            form.checkedListBoxArticles.SelectedIndex = 1;
            Assert.Equal("a dog", form.richTextBoxLeft.Text);
            // Unchecking the second article clears its Enable flag through ItemCheck, so only the
            // pair 1 - 3 is scored.
            form.checkedListBoxArticles.SetItemChecked(1, false);

            form.buttonCompare_Click(null, null);
            Assert.Equal("1 - 3: 80%", Assert.Single(form.listBoxRates.Items));

            form.listBoxRates.SelectedIndex = 0;
            Assert.Equal(0, form.checkedListBoxArticles.SelectedIndex);
            Assert.Equal("the cat sat", form.richTextBoxLeft.Text);
            Assert.Equal("the cat", form.richTextBoxRight.Text);
            // 'cat' at 4 is shared with 'the cat', but 'sat' at 8 is not.
            Assert.True(IsRed(form.richTextBoxLeft, 4, 3));
            Assert.False(IsRed(form.richTextBoxLeft, 8, 3));
            Assert.True(IsRed(form.richTextBoxRight, 0, 3));
            form.Dispose();
        }
    }
}
