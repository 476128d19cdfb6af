/// <summary>
/// A pet that runs on the ground beside the runner.
/// </summary>
public class PetLand : FieldObject
{
}
