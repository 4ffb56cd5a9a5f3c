using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Domain;
using StateMachineWorkflowActivity;
using Xunit;

public class WorkflowTests
{
    private static CarWF Start(Utilities.CarState state)
    {
        IWFFactory factory = new WFFactory();
        return factory.StartWorkFlowStateMachine(new Car { CarID = 1, User = 7, State = state });
    }

    private static string Refusal(System.Action move)
    {
        // Assert.Throws wants exactly TransitionUndefinedException, not a subclass; its message,
        // of the form State: MainMap.<state>, Transition: <method>, is how these tests see the
        // current state.
        return Assert.Throws<statemap.TransitionUndefinedException>(move).Message;
    }

    [Fact]
    public void StartsAtTheCarsStoredState()
    {
        Car car = new Car { CarID = 3, State = Utilities.CarState.Run };
        IWFFactory factory = new WFFactory();
        CarWF wf = factory.StartWorkFlowStateMachine(car);

        Assert.Same(car, wf.CarEntity);
        // Run refusing SubmitRun shows the machine began in the car's stored state, not in Start.
        Assert.Equal("State: MainMap.Run, Transition: SubmitRun", Refusal(wf.SubmitRun));
    }

    [Fact]
    public void CarWithNoStateStartsInStart()
    {
        IWFFactory factory = new WFFactory();
        // No State is set here, and the refusal below shows the machine then starts in Start.
        CarWF wf = factory.StartWorkFlowStateMachine(new Car());

        Assert.Equal("State: MainMap.Start, Transition: SubmitSlowDown", Refusal(wf.SubmitSlowDown));
    }

    [Fact]
    public void RefusedMoveLeavesTheState()
    {
        CarWF wf = Start(Utilities.CarState.SlowDown);

        Assert.Equal("State: MainMap.SlowDown, Transition: SubmitRun", Refusal(wf.SubmitRun));
        // The second message still names SlowDown, so the refused SubmitRun did not move the
        // machine.
        Assert.Equal("State: MainMap.SlowDown, Transition: SubmitSlowDown", Refusal(wf.SubmitSlowDown));
    }

    [Fact]
    public void StopRefusesEveryMove()
    {
        CarWF wf = Start(Utilities.CarState.Stop);

        Assert.Equal("State: MainMap.Stop, Transition: SubmitRun", Refusal(wf.SubmitRun));
        Assert.Equal("State: MainMap.Stop, Transition: SubmitSlowDown", Refusal(wf.SubmitSlowDown));
        Assert.Equal("State: MainMap.Stop, Transition: SubmitStop", Refusal(wf.SubmitStop));
    }

    private static string Save(CarWFContext context)
    {
        StringWriter text = new StringWriter();
        using (var xml = System.Xml.XmlWriter.Create(text))
            new DataContractSerializer(typeof(CarWFContext)).WriteObject(xml, context);
        return text.ToString();
    }

    [Fact]
    public void SavedContextRestoresStateAndStack()
    {
        CarWFContext context = new CarWFContext(new CarWF());
        context.PushState(context.valueOf(1));
        context.PushState(context.valueOf(2));
        string saved = Save(context);
        Assert.Contains(">2</stackSize>", saved);

        var restored = (CarWFContext)new DataContractSerializer(typeof(CarWFContext))
            .ReadObject(System.Xml.XmlReader.Create(new StringReader(saved)));

        Assert.Equal("MainMap.SlowDown", restored.State.Name);
        // Saving the restored context again and comparing the text checks that the round trip
        // keeps every serialized field, the stack included, not only the current state.
        Assert.Equal(saved, Save(restored));
    }
}

public class CarStateTests
{
    [Fact]
    public void GetCarStateListsTheFourStatesById()
    {
        Assert.Equal(new Dictionary<int, string> { { 1, "Start" }, { 2, "Run" }, { 3, "SlowDown" }, { 4, "Stop" } },
            Domain.Utilities.GetCarState());
    }
}
