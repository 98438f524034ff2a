// Namespaces that files import but that hold nothing they use.
namespace TorvoTor.PerfectIt.Core.Document { }
namespace TorvoTor.PerfectIt.Core.TextEvaluation { }
namespace TorvoTor.PerfectIt.Core.StringSupplier { }
namespace TorvoTor.PerfectIt.Core.PerfectItTests.StartsSentences { }
namespace TorvoTor.PerfectIt.Core.Wrappers.RuleComparison { }
namespace TorvoTor.PerfectIt.Core.Wrappers.Results { }
namespace TorvoTor.PerfectIt.Core.PerfectItSettings { }
namespace TorvoTor.PerfectIt.Core.Logging { }
namespace TorvoTor.PerfectIt.Core.Load { }
namespace TorvoTor.PerfectIt.Core.GuiElements { }
namespace TorvoTor.PerfectIt.Core.Functions { }
namespace TorvoTor.PerfectIt.Core.Extensions { }
namespace TorvoTor.PerfectIt.Core.ExecutionHelpers { }
namespace TorvoTor.PerfectIt.Core.Characters { }
