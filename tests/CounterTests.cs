using System.Collections.Generic;
using Example;
using Xunit;

namespace AutoNotifier.Tests
{
    public class CounterTests
    {
        [Fact]
        public void ChangedValuesNotifyAndRunCallbacks()
        {
            var counter = new Counter();
            var names = new List<string>();
            counter.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            counter.Count = 0;
            counter.Limit = 3;
            Assert.Empty(names);
            Assert.Equal(0, counter.SeenLimit);
            counter.Count = 2;
            counter.Limit = 5;
            Assert.Equal(new[] { "Count", "Limit" }, names);
            Assert.Equal(2, counter.Count);
            Assert.Equal(5, counter.SeenLimit);
        }

        [Fact]
        public void IgnoredAndReadonlyFieldsHaveNoProperty()
        {
            Assert.Null(typeof(Counter).GetProperty("Note"));
            Assert.Null(typeof(Counter).GetProperty("Gate"));
        }
    }
}
