//测试道路的方式(Service.roadM,Cheats改)
public enum ENUMTestState
{
	Normal,
	RoadYD,
}

//任务状态,报给TalkingData(td_OnMission)
public enum TD_TaskCompleteState
{
	/// <summary>
	/// Values are fixed codes 101 and 102 rather than the default 0 and 1.
	/// </summary>
	ACCEPTED = 101,
	COMPLETED = 102,
}
