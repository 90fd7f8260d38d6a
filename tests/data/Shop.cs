// Test data: the sample library that the tests load, drag and write test code for. A namespace
// of two parts, class-typed properties and parameters, types that reach themselves, overloads,
// a generic method and a type of the global namespace.
public class Label
{
    public string Text { get { return "x"; } }
}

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

    public class Basket
    {
        public int Add(int qty) { return qty; }
        public int Add(string code) { return code.Length; }
        public System.Collections.ArrayList Items() { return new System.Collections.ArrayList(); }
        public void Pay(System.IDisposable card) { }
        public Label Note() { return new Label(); }
        public T Make<T>(string kind) { return default(T); }
        public string this[int at] { get { return "x"; } }
        public int this[string key] { get { return 0; } }
    }
}
