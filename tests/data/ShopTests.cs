// Test data: a compiled NUnit test library, as the generated VS project builds one.
using NUnit.Framework;

[TestFixture]
public class Smoke_Fixture
{
    [Test]
    public void Run_TC() { }
}

namespace Shop.Orders_NU
{
    [TestFixture]
    public class Order_Fixture
    {
        [Test]
        public void Count_TC() { }

        [Test]
        public void Place_TC() { }

        [Test]
        public void Name_TC() { }

        public void Check(int count) { }

        public void Check(string name) { }
    }
}
