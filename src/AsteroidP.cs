public class AsteroidP : AsteroidG
{
}
