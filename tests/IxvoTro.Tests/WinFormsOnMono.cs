// Mono's WinForms serves one message loop: dialogs shown by tests running side by side deadlock, so the tests run one at a time
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
