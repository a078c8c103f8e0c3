using Xunit;

// The engine stand-in is one static runtime: tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Greeting
{
    [Fact]
    public void GreetingProviderGivesItsText()
    {
        Assert.Equal("huhu", schafkopf.Logic.GreetingProvider.gettext());
    }
}
