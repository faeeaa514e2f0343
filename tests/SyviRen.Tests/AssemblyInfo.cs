// The tests share the UI framework's service locator and factories, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
