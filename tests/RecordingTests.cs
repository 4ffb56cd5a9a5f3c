/*
 * Checks, through the dashboard that ServicesProvider reads from the database, what accepted moves
 * record for a car: one row per car holding its latest state, the state before it, the user and
 * the remark.
 */
using System;
using System.Data;
using System.Linq;
using Domain;
using StateMachineWorkflowActivity;
using Xunit;

public class RecordingTests
{
    /// <summary>
    /// A random id makes it unlikely that rows stored by earlier runs match the filter; the upper
    /// bound is exclusive, so CarID + 1 in the second test is at most int.MaxValue and cannot
    /// overflow.
    /// </summary>
    private static readonly int CarID = new Random().Next(1000000, int.MaxValue);

    private static DataRow[] DashboardRows(int carID)
    {
        ServicesProvider.IServicesProvider provider = new ServicesProvider.ServicesProvider();
        return provider.GetCarDashboardInfo().Rows.Cast<DataRow>()
            .Where(row => Convert.ToInt32(row["Car_ID"]) == carID).ToArray();
    }

    [Fact]
    public void AllowedMoveIsRecorded()
    {
        IWFFactory factory = new WFFactory();
        CarWF wf = factory.StartWorkFlowStateMachine(new Car(CarID, null, null, Utilities.CarState.Start, "off we go", 42));

        wf.SubmitRun();

        DataRow row = Assert.Single(DashboardRows(CarID));
        Assert.Equal(new object[] { "Run", "Start", 42, "off we go" },
            new[] { row["Current_State"], row["Previous_State"], row["Updated_By"], row["Remarks"] });
    }

    [Fact]
    public void DashboardShowsEachCarOnceWithItsLatestState()
    {
        IWFFactory factory = new WFFactory();
        CarWF wf = factory.StartWorkFlowStateMachine(new Car(CarID + 1, null, null, Utilities.CarState.Run, "", 5));

        wf.SubmitSlowDown();
        wf.SubmitStop();

        // After two moves the car still has exactly one row.
        DataRow row = Assert.Single(DashboardRows(CarID + 1));
        Assert.Equal("Stop", row["Current_State"]);
        Assert.Equal("SlowDown", row["Previous_State"]);
    }
}
