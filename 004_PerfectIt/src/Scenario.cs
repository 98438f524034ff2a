namespace IxvoTro
{
    // what the module does with a document's task pane when a Word window shows
    public enum Scenario
    {
        ActivateRelatedTaskPane,
        ShowRelatedTaskPane
    }
}
