// The config tables are static, so tests that replace a table's text run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
