// Mono's WinForms runs one X connection per process: the tests show their forms one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
