/*
 * Exercises the generated Counter: notification only on changed values, no properties for skipped
 * fields, and commands that run, follow their checks and relay PropertyChanged as
 * CanExecuteChanged.
 */
using Xunit;

namespace Example
{
    public class CounterTests
    {
        [Fact]
        public void PropertiesNotifyChangedValuesOnly()
        {
            var counter = new Counter();
            counter.PropertyChanged += (s, e) => counter._seen += e.PropertyName;
            counter.Limit = 1;
            counter.Count = 2;
            counter.Limit = 5;
            // Setting Limit to its initial 1 raises nothing, so only Count, Limit and the 5 that
            // LimitChanged appends show up.
            Assert.Equal("CountLimit5", counter._seen);
            Assert.Null(typeof(Counter).GetProperty("Seen"));
            Assert.Null(typeof(Counter).GetProperty("Gate"));
        }

        [Fact]
        public void CommandsRunAndFollowTheirChecks()
        {
            var counter = new Counter();
            counter.IncrementCommand.CanExecuteChanged += (s, e) => counter._seen += "Changed";
            counter.IncrementCommand.Execute(null);
            Assert.False(counter.IncrementCommand.CanExecute(null));
            Assert.Same(counter.ResetCommand, counter.ResetCommand);
            counter.ResetCommand.Execute(null);
            // Increment and Reset each change Count and so add Changed, and Reset adds True from
            // inside the lock.
            Assert.Equal("ChangedTrueChanged", counter._seen);
            Assert.False(counter.ResetCommand.CanExecute(null));
        }
    }
}
