/*
 * Checks that Test creates one TestSingleton object on its first frame and that a second Test
 * reuses it, and that Initialization raises OnInitialize only once across two instances.
 */
using UnityEngine;
using Xunit;

public class SingletonTests : EngineTest
{
    [Fact]
    public void TestCreatesTheSingletonOnceAndReusesIt()
    {
        new GameObject("Test").AddComponent<Test>();
        Host.Frame();
        TestSingleton created = Object.FindObjectOfType<TestSingleton>();
        Assert.NotNull(created);
        Assert.Equal("TestSingleton", created.gameObject.name);
        Assert.Same(created, TestSingleton.Instance);
        new GameObject("Test 2").AddComponent<Test>();
        Host.Frame();
        Assert.Same(created, Object.FindObjectOfType<TestSingleton>());
        Assert.Same(created, TestSingleton.Instance);
    }

    [Fact]
    public void InitializationFiresInTheFirstFrameOnly()
    {
        int fired = 0;
        Initialization.OnInitialize = () => fired++;
        new GameObject("Init").AddComponent<Initialization>();
        Host.Frame();
        new GameObject("Init again").AddComponent<Initialization>();
        Host.Frame();
        // OnInitialize is static, so it is cleared before the assertion to keep this counter out
        // of later tests.
        Initialization.OnInitialize = null;
        Assert.Equal(1, fired);
    }
}
