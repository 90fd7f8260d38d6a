// Test data: the sample library that the tests load, drag and write test code for. A namespace
// of two parts, class-typed properties and parameters, and types that reach themselves.
namespace Shop.Orders
{
    public class Address
    {
        public string Street;
        public string City { get { return "x"; } }
        public Order Owner { get { return null; } }
    }

    public class Order
    {
        public int Count(int a) { return a; }
        public string Place(Address to, int qty) { return to.City + qty; }
        public Address Ship { get { return new Address(); } }
        public string Name { get { return "order"; } }
    }

    public class Node
    {
        public Node Next { get { return null; } }
        public static Node Current { get { return null; } }
    }
}
