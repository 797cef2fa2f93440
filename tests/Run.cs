using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new run of the game with no saved data.
public abstract class Run
{
    protected Run()
    {
        UnityEngine.Host.Reset();
    }
}
