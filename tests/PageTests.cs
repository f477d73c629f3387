/*
 * Drives Default.aspx over HTTP the way a browser does. Each test first loads the page and posts
 * Reset Data so that the five items start from their first option sets. It then posts button
 * clicks together with the scraped hidden fields and list selections, and reads the grid back by
 * matching regexes over the returned HTML. m_page holds the latest response, and each Post builds
 * its form from it, so a GET must come before the first Post. The HttpClient keeps the session
 * cookie between posts, and replacing it starts a new session.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace LBInGrid.Tests
{
    // Uses Default.aspx as a browser does, on the site that the test command starts with ./run.
    public class PageTests
    {
        private const string PageUrl = "http://127.0.0.1:8080/Default.aspx";
        /// <summary>
        /// The rlbUsed option texts for rows 0 to 4 after a reset. Rows 3 and 4 repeat rows 0 and
        /// 1.
        /// </summary>
        private static readonly string[][] FirstSets =
        {
            new[] { "Fast Track", "Insurance" }, new[] { "Fast Track", "GPS tracked", "Expensive" }, new[] { "Overnight", "Insurance" },
            new[] { "Fast Track", "Insurance" }, new[] { "Fast Track", "GPS tracked", "Expensive" }
        };

        /// <summary>
        /// xUnit makes a new PageTests instance for each test, so each test gets its own client,
        /// and with it its own cookie container and session.
        /// </summary>
        private HttpClient m_browser = new HttpClient();
        private string m_page;

        // Posts the form with its hidden fields, the clicked button and the given list selections.
        private void Post(string button, string buttonText, params string[] selections)
        {
            // Only hidden inputs whose attributes come in exactly the order type, name, id, value
            // are picked up. Values are HTML-decoded here because the page encodes them, and
            // FormUrlEncodedContent encodes them again for the post.
            List<KeyValuePair<string, string>> form = Regex.Matches(m_page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                .Cast<Match>().Select(m => new KeyValuePair<string, string>(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value))).ToList();
            // The clicked submit button's name and text go into the form, which is how WebForms
            // learns which Button raised the post-back.
            form.Add(new KeyValuePair<string, string>(button, buttonText));
            // selections holds flattened name and value pairs, so it needs an even count. Posting
            // the same list name twice gives that field several values, and
            // RadListBox.LoadPostData reads all of them with GetValues.
            for (int i = 0; i < selections.Length; i += 2)
                form.Add(new KeyValuePair<string, string>(selections[i], selections[i + 1]));
            // Blocks on Result and never checks the status code, so an error page lands in m_page
            // and only shows up when a later assertion fails.
            m_page = m_browser.PostAsync(PageUrl, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        private void StartFromResetData()
        {
            // The GET supplies the hidden fields, such as view state, that the Reset Data post has
            // to send back.
            m_page = m_browser.GetStringAsync(PageUrl).Result;
            Post("btnResetData", "Reset Data");
        }

        // The option texts of a list box, by the grid row and the list box's ID.
        private string[] Options(string row, string listBox)
        {
            // Finds the select named rgContent$<row>$<one container>$<listBox>, where the \w+ part
            // is the control between the grid item and the list box, such as ucEditSelector.
            // Singleline lets .*? span lines, and the lazy match stops at the first </select>.
            Match list = Regex.Match(m_page, "name=\"rgContent\\$" + row + "\\$\\w+\\$" + listBox + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline);
            Assert.True(list.Success, row + " has no " + listBox);
            return Regex.Matches(list.Groups[1].Value, ">\\s*([^<]*?)\\s*</option>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        private string[][] RowSets()
        {
            // Always reads exactly five rows, and fails through the assertion in Options if any
            // row lacks rlbUsed.
            return Enumerable.Range(0, 5).Select(i => Options("row" + i, "rlbUsed")).ToArray();
        }

        [Fact]
        public void ListsTheFiveItemsWithTheirAssignedOptions()
        {
            StartFromResetData();
            string[] names = { "One", "Two", "Three", "Four", "Five" };
            for (int i = 0; i < 5; i++)
                Assert.Matches("<td>" + (i + 1) + "</td><td>\\s*<span[^>]*>" + names[i] + "</span>", m_page);
            Assert.Equal(FirstSets, RowSets());
            // No rlbAvail anywhere means no row is in edit mode after the reset.
            Assert.DoesNotContain("rlbAvail", m_page);
        }

        [Fact]
        public void EditMovesOptionsBothWaysAndDoneSavesThem()
        {
            StartFromResetData();
            // Clicking row2's Edit sets the grid's EditIndex to 2, so editForm2 is built under the
            // third row with its own text box and both list boxes.
            Post("rgContent$row2$btnEdit", "Edit");
            Assert.Matches("name=\"rgContent\\$editForm2\\$tbEditName\"", m_page);
            Assert.Contains("value=\"Three\"", m_page);
            Assert.Equal(new[] { "Fast Track", "GPS tracked", "Expensive" }, Options("editForm2", "rlbAvail"));
            Assert.Equal(new[] { "Overnight", "Insurance" }, Options("editForm2", "rlbUsed"));

            string avail = "rgContent$editForm2$ucEditSelector$rlbAvail", used = "rgContent$editForm2$ucEditSelector$rlbUsed";
            // Posts the values 2 and 5 as the selections in rlbAvail and clicks its -> button,
            // which moves Fast Track and Expensive to rlbUsed and leaves only GPS tracked.
            Post(avail + "$btnTransferTo", "->", avail, "2", avail, "5");
            Assert.Equal(new[] { "GPS tracked" }, Options("editForm2", "rlbAvail"));
            // The <- button belongs to rlbAvail but moves the selected items out of rlbUsed, so
            // the selection is posted under rlbUsed's name. Moved items are appended, which puts
            // Overnight after GPS tracked and leaves Insurance first in rlbUsed.
            Post(avail + "$btnTransferFrom", "<-", used, "1");
            Assert.Equal(new[] { "GPS tracked", "Overnight" }, Options("editForm2", "rlbAvail"));
            Assert.Equal(new[] { "Insurance", "Fast Track", "Expensive" }, Options("editForm2", "rlbUsed"));

            Post("rgContent$editForm2$btnUpdate", "Done");
            Assert.DoesNotContain("editForm", m_page);
            string[][] expected = (string[][])FirstSets.Clone();
            // The saved row lists Fast Track, Insurance, Expensive, not the edit list's order of
            // Insurance, Fast Track, Expensive, because rows follow the available options' order.
            // Clone is shallow, but only element 2 is replaced, so FirstSets is left unchanged.
            expected[2] = new[] { "Fast Track", "Insurance", "Expensive" };
            Assert.Equal(expected, RowSets());
        }

        [Fact]
        public void DoneAfterTheSessionIsGoneClosesTheEditForm()
        {
            StartFromResetData();
            Post("rgContent$row2$btnEdit", "Edit");
            // The new client sends no cookie, so the server sees a fresh session. Done must still
            // close the edit form and list five rows.
            m_browser = new HttpClient(); // the session cookie is gone
            Post("rgContent$editForm2$btnUpdate", "Done");
            Assert.DoesNotContain("editForm", m_page);
            Assert.Equal(5, RowSets().Length);
        }

        [Fact]
        public void ResetDataBringsBackTheFirstOptionSets()
        {
            StartFromResetData();
            Post("rgContent$row0$btnEdit", "Edit");
            // Selecting value 2 (Fast Track) in row 0's rlbUsed and clicking <- leaves Insurance
            // as its only option.
            Post("rgContent$editForm0$ucEditSelector$rlbAvail$btnTransferFrom", "<-", "rgContent$editForm0$ucEditSelector$rlbUsed", "2");
            Post("rgContent$editForm0$btnUpdate", "Done");
            Assert.Equal(new[] { "Insurance" }, Options("row0", "rlbUsed"));

            Post("btnResetData", "Reset Data");
            Assert.Equal(FirstSets, RowSets());
        }
    }
}
