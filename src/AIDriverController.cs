// An enemy car's lap count.
public class AIDriverController : WayPointController {
}
