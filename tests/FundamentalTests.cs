/*
 * Checks that ReadonlyList and ReadonlyDictionary read through to the ArrayList and Hashtable they
 * wrap, that Keys is a count taken when it is read, and how Time converts between kinds and to
 * DateTime.
 */
using System;
using System.Collections;
using Xunit;
using Zalderex.Fundamental;
using Zalderex.Fundamental.Collection;

namespace BackEnd.Tests
{
    /// <summary>
    /// Time and the read-only collections of 004.
    /// </summary>
    public class FundamentalTests
    {
        [Fact]
        public void ReadonlyViewsWrapListsAndCopyCollections()
        {
            ArrayList list = new ArrayList { "a" };
            Hashtable table = new Hashtable { { "k", "v" } };
            ReadonlyList view = new ReadonlyList(list);
            ReadonlyDictionary dictionary = new ReadonlyDictionary(table);
            IReadonlyCollection keys = dictionary.Keys;
            // These changes are made after wrapping. The view and the dictionary see them, but
            // keys still counts 1.
            list.Add("b");
            table.Add("k2", "v2");

            Assert.Equal(1, view.IndexOf("b"));
            Assert.Equal("v2", dictionary["k2"]);
            Assert.True(dictionary.Contains("k2"));
            Assert.Equal(1, keys.Count);
        }

        [Fact]
        public void TimeConvertsBetweenKindsAndDateTime()
        {
            // 6 is milliseconds. A trip to local time and back gives an equal Time, and a Time
            // never equals a DateTime, even one of the same instant.
            DateTime utc = new DateTime(2020, 1, 2, 3, 4, 5, 6, DateTimeKind.Utc);
            Time time = Time.FromDateTime(utc);
            Assert.Equal(DateTimeKind.Local, time.ToLocalTime().Type);
            Assert.Equal(time, time.ToLocalTime().ToUniversalTime());
            Assert.Equal(utc, Time.ToDateTime(new Time(2020, 1, 2, 3, 4, 5, 6, DateTimeKind.Utc)));
            Assert.False(time.Equals((object)utc));
        }
    }
}
