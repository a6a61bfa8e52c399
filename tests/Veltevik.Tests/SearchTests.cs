/*
 * Tests SearchManager's lookups and SearchItem's URL building. Item builds a provider whose URL
 * template puts the query at {0}; only the name, visibility, default flag and handler vary between
 * tests.
 */
using Veltevik.Windows.UserControls;
using Xunit;

namespace Veltevik.Tests
{
    public class SearchTests
    {
        private static SearchItem Item(string name, bool visible, bool dflt, SearchManager.ProcessHandler handler = SearchManager.ProcessHandler.Default)
        {
            return new SearchItem(name, "http://search.example/" + name + "?q={0}", visible, dflt, handler, name + ".ico", 1, -1);
        }

        [Fact]
        public void ManagerFindsProvidersByNameDefaultAndVisibility()
        {
            SearchManager manager = new SearchManager();
            Assert.True(manager.Empty);
            Assert.Null(manager.Default);
            Assert.Null(manager.GetFirstVisible());
            SearchItem hidden = Item("Hidden", false, false);
            SearchItem books = Item("Books", true, false);
            manager.Add(hidden);
            manager.Add(books);
            // No item is flagged default yet, so Default stays null, and GetFirstVisible skips the
            // hidden first item.
            Assert.Null(manager.Default);
            Assert.Same(books, manager.GetFirstVisible());
            SearchItem web = Item("Web", false, true);
            manager.Add(web);
            Assert.Same(web, manager.Default);
            Assert.Equal(3, manager.Count);
            Assert.False(manager.Empty);
            Assert.Same(hidden, manager[0]);
            // Name lookup ignores case and gives null for an unknown name.
            Assert.Same(books, manager["bOOKS"]);
            Assert.Null(manager["Music"]);
            // Once the hidden first item is flagged default, GetFirstVisible returns it ahead of
            // both the visible Books item and the later Web default.
            hidden.Default = true;
            Assert.Same(hidden, manager.GetFirstVisible());
            manager.Clear();
            Assert.Equal(0, manager.Count);
            Assert.Null(manager.Default);
        }

        [Fact]
        public void UrlStringBuildsTheQueryPerHandler()
        {
            // The default handler URL-encodes the query, turning spaces into + and & into %26. The
            // next handler joins words with hyphens instead, and Spacer decodes %20 back into a
            // space.
            Assert.Equal("http://search.example/Web?q=red+shoes%26socks", Item("Web", true, false).UrlString("red shoes&socks"));
            Assert.Equal("http://search.example/eBay?q=red-shoes", Item("eBay", true, false, SearchManager.ProcessHandler.eBay).UrlString("red shoes"));
            Assert.Equal("http://search.example/Spacer?q=a b", Item("Spacer", true, false, SearchManager.ProcessHandler.Spacer).UrlString("a%20b"));
            // ToString pads the name with trailing spaces to a fixed width.
            Assert.Equal("Web             ", Item("Web", true, false).ToString());
        }
    }
}
