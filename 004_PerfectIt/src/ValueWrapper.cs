namespace IxvoTro
{
    // wraps a plain value in a property so that a grid bound to a list of them shows the value as a column
    public class ValueWrapper<T>
    {
        public ValueWrapper(T value)
        {
            Value = value;
        }

        public T Value { get; set; }
    }
}
