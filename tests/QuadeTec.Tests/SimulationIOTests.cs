using System.Collections.Generic;
using Xunit;

namespace QuadeTec.Tests
{
    // Lamps (jobs 10, 11): the scan sets every lamp on every tick, and only a change is notified.
    public class SimulationIOTests
    {
        [Fact]
        public void LampNotifiesOnlyAChange()
        {
            SimulationIO lamp = new SimulationIO();
            List<string> changed = new List<string>();
            lamp.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            lamp.IO_State = false;
            lamp.IO_State = true;
            lamp.IO_State = true;

            Assert.Equal(new[] { "IO_State" }, changed);
        }
    }
}
