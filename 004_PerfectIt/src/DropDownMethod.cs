namespace IxvoTro
{
    // what UpdateStyleDropDowns does to the style-sheet lists of the ribbon and the toolbar
    public enum DropDownMethod
    {
        emptyARibbonStyleDropDownBox,
        fillARibbonStyleDropDownBox,
        selectARibbonStyleDropDown
    }
}
