/// <summary>
/// A pet that flies beside the runner.
/// </summary>
public class PetSky : FieldObject
{
}
