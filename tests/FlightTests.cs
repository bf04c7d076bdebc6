using UnityEngine;
using Xunit;

public class FlightTests : GameTest
{
    [Theory]
    [InlineData(0, "Model1")]
    [InlineData(1, "Model1")]
    [InlineData(4, "Model4")]
    public void Flight_shows_only_the_model_of_the_saved_car(int car, string shown)
    {
        PlayerPrefs.SetInt("Car", car);
        Load(2);
        foreach (string model in new[] { "Model1", "Model2", "Model3", "Model4" })
            Assert.Equal(model == shown, Obj(model).activeSelf);
    }
}
