namespace IxvoTro
{
    // what a MultiDoc run produces for each document: the errors found, the fixes made, or the gathered text
    public enum MultiDocTestType
    {
        Error,
        Fix,
        Gather
    }
}
