namespace IxvoTro
{
    // a task pane that belongs to one document
    public interface ITaskPane
    {
        string DocName();
    }
}
