// The library's use by a caller:
// dotnet run --project example -- <carId> <userId> <storedState> <remark> <move>...
using System;
using System.Data;
using Domain;
using StateMachineWorkflowActivity;

// The user id, args[1], goes in as the constructor's last argument; a stored state that names no
// CarState member makes Enum.Parse throw.
Car car = new Car(int.Parse(args[0]), null, null, Enum.Parse<Utilities.CarState>(args[2]), args[3], int.Parse(args[1]));
IWFFactory factory = new WFFactory();
CarWF wf = factory.StartWorkFlowStateMachine(car);

for (int i = 4; i < args.Length; i++)
{
    // An unknown move name ends the program, since the catch below takes only refused transitions.
    Action move = args[i] switch
    {
        "Run" => wf.SubmitRun,
        "SlowDown" => wf.SubmitSlowDown,
        "Stop" => wf.SubmitStop,
        _ => throw new ArgumentException("Unknown move: " + args[i]),
    };
    // Drives CarWF through WFFactory and checks which moves each state refuses, reading the
    // machine's state out of TransitionUndefinedException messages. It also saves a CarWFContext
    // as XML with DataContractSerializer and reads it back, and checks the id-to-name dictionary
    // that Utilities.GetCarState returns.
    try
    {
        move();
        Console.WriteLine(args[i] + ": ok");
    }
    catch (statemap.TransitionUndefinedException e)
    {
        Console.WriteLine(args[i] + ": " + e.Message);
    }
}

ServicesProvider.IServicesProvider provider = new ServicesProvider.ServicesProvider();
// Prints every row returned, whichever car it belongs to.
foreach (DataRow row in provider.GetCarDashboardInfo().Rows)
    Console.WriteLine(string.Join(" | ", row.ItemArray));
