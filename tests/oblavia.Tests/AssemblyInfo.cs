using Xunit;

// The tests drive WinForms windows and printing under Mono, which hang when run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
