/*
 * Checks Article loading, saving, copying and deleting against real temporary files.
 */
using System.IO;
using Xunit;

namespace CompareWord.Tests
{
    public class ArticleTests
    {
        /// <summary>
        /// Writes the text to a new temporary file and returns its path. The comparison tests also
        /// build their articles through it.
        /// </summary>
        internal static string Write(string text)
        {
            string strpath = Path.GetTempFileName();
            File.WriteAllText(strpath, text);
            return strpath;
        }

        [Fact]
        public void Load_FoldsCrlfAndMapsRepeatedWordsToSuccessivePositions()
        {
            // CRLF becomes a single LF and a leading byte order mark is dropped, so offsets count
            // the characters of 'the cat\nthe end!'.
            Article article = new Article(Write("the cat\r\nthe end!"), 1);
            Assert.Equal("the cat\nthe end!", article.Contents);
            Assert.Equal("the", new Article(Write("\uFEFFthe"), 2).Contents);
            // Each pair is a start and an exclusive end. The two 'the' keep their own offsets 0
            // and 8, and the last word runs to 16, taking in the '!'.
            int[] npositions = { 0, 3, 4, 7, 8, 11, 12, 16 };
            Assert.Equal(4, article.ArrayWords.Count);
            for (int i = 0; i < 4; i++)
            {
                WordItem item = (WordItem)article.ArrayWords[i];
                Assert.Equal(npositions[2 * i], item.StartPos);
                Assert.Equal(npositions[2 * i + 1], item.EndPos);
            }
        }

        [Fact]
        public void Save_WritesTextAndRebuildsWords_EmptyTextKeepsContents()
        {
            Article article = new Article(Write("one"), 1);
            Assert.True(article.Save("one two"));
            Assert.Equal("one two", File.ReadAllText(article.Path));
            Assert.Equal(2, article.ArrayWords.Count);
            // Saving empty text still reports success but leaves both the contents and the file
            // unchanged.
            Assert.True(article.Save(""));
            Assert.Equal("one two", article.Contents);
            Assert.Equal("one two", File.ReadAllText(article.Path));
            Assert.True(article.Save("café"));
            // A fresh Article over the same path reads 'café' back intact, so writing and reading
            // agree on non-ASCII text.
            Assert.Equal("café", new Article(article.Path, 2).Contents);
        }

        [Fact]
        public void SaveAs_WritesCopyAndKeepsPath()
        {
            Article article = new Article(Write("text"), 1);
            string strpath = article.Path;
            Assert.True(article.SaveAs(strpath + ".copy"));
            Assert.Equal("text", File.ReadAllText(strpath + ".copy"));
            Assert.Equal(strpath, article.Path);
        }

        [Fact]
        public void Delete_GivesTrueThenFalseOnceGone()
        {
            Article article = new Article(Write("text"), 1);
            Assert.True(article.Delete());
            Assert.False(File.Exists(article.Path));
            Assert.False(article.Delete());
        }
    }
}
