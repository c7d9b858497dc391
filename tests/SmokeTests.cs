using Xunit;

public class SmokeTests
{
    [Fact]
    public void TitleOpens()
    {
        using (var scene = new Scene())
        {
            scene.Do("click Play");
            Assert.Contains("show Home", scene.Printed);
        }
    }
}
