namespace Microsoft.Office.Core { public class DocumentProperties {} public class DocumentProperty {} }
