using System;
using System.Windows.Forms;
using Xunit;

namespace solrevel.Tests
{
    [Collection("program")]
    public class SmokeTests
    {
        [Fact]
        public void Starts()
        {
            Console.WriteLine("SP=" + Application.StartupPath);
            Assert.True(new DataEdit().TableEdit("select * from bgmc").Rows.Count == 1);
        }
    }
}
