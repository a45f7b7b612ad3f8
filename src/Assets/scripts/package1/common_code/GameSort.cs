/*
 * Comparison methods in the shape List.Sort expects. Each places non-null items before null ones
 * and treats two nulls as equal. It then compares one field, returning 0 when the values tie.
 */
using UnityEngine;

public class GameSort {
	
	public GameSort ()
	
	{

	}
	
	public static int sort_role(Vo_Role obj1 , Vo_Role obj2)
	
	{

		if(obj1 == null && obj2 == null)
		
		{

			return 0;

		}
		
		if(obj1 != null && obj2 == null)
		
		{

			return -1;

		}
		
		
		if(obj1 == null && obj2 != null)
		
		{

			return 1;

		}
		

		// Ascending by sort, so lower values come first.
		if( obj1.sort < obj2.sort)
		
		{

			return -1;

		}
		
		if( obj1.sort > obj2.sort)
		
		{

			return 1;

		}
		
		return 0;

	}

	
	public static int sort_vehicles(Vo_Vehicles obj1 , Vo_Vehicles obj2)
	
	{

		if(obj1 == null && obj2 == null)
		
		{

			return 0;

		}
		
		if(obj1 != null && obj2 == null)
		
		{

			return -1;

		}
		
		
		if(obj1 == null && obj2 != null)
		
		{

			return 1;

		}
		

		// Same rule as sort_role, applied to vehicles.
		if( obj1.sort < obj2.sort)
		
		{

			return -1;

		}
		
		if( obj1.sort > obj2.sort)
		
		{

			return 1;

		}
		
		return 0;

	}

	
	public static int compareEntyStage(Vo_EntyStage obj1 , Vo_EntyStage obj2)
	
	{

		if(obj1 == null && obj2 == null)
		
		{

			return 0;

		}
		
		if(obj1 != null && obj2 == null)
		
		{

			return -1;

		}
		
		
		if(obj1 == null && obj2 != null)
		
		{

			return 1;

		}

		if(obj1.stageId != null && obj2.stageId != null)
		{
			// stageId is parsed as an integer, so "10" comes after "9". A null stageId on either
			// side compares as equal, and text that is not a number makes int.Parse throw.
			if( int.Parse(obj1.stageId) > int.Parse(obj2.stageId))
			
			{
				
				return 1;

			}

			if( int.Parse(obj1.stageId) < int.Parse(obj2.stageId))
			
			{
				
				return -1;
				
			}


		}

		return 0;
		
	}
	
	
	public static int sort_pay(Vo_Pay obj1 , Vo_Pay obj2)
	
	{
		
		if(obj1 == null && obj2 == null)
		
		{
			
			return 0;
			
		}
		
		if(obj1 != null && obj2 == null)
		
		{
			
			return -1;
			
		}
		
		
		if(obj1 == null && obj2 != null)
		
		{
			
			return 1;
			
		}
		
		
		// Ascending by buyCount, so the least bought come first.
		if( obj1.buyCount < obj2.buyCount)
		
		{
			
			return -1;
			
		}
		
		if( obj1.buyCount > obj2.buyCount)
		
		{
			
			return 1;
			
		}
		
		return 0;
		
	}
	
	public static int sort_taskn(Vo_TaskN obj1 , Vo_TaskN obj2)
	
	{
		
		if(obj1 == null && obj2 == null)
		
		{
			
			return 0;
			
		}
		
		if(obj1 != null && obj2 == null)
		
		{
			
			return -1;
			
		}
		
		
		if(obj1 == null && obj2 != null)
		
		{
			
			return 1;
			
		}
		


		// Finished tasks come before unfinished ones. Order within each group is left to the sort,
		// which does not keep the original order.
		if(obj1.finish == true && obj2.finish == false)
		
		{
			
			return -1;
			
		}
		
		if(obj1.finish == false && obj2.finish == true)
		
		{
			
			return 1;
			
		}
		
		return 0;
		
	}

	
	public static int sort_activity(Vo_Activity obj1 , Vo_Activity obj2)
	
	{
		
		if(obj1 == null && obj2 == null)
		
		{
			
			return 0;
			
		}
		
		if(obj1 != null && obj2 == null)
		
		{
			
			return -1;
			
		}
		
		
		if(obj1 == null && obj2 != null)
		
		{
			
			return 1;
			
		}
		

		// Activities whose reward can be claimed come first.
		if(obj1.canAward == true && obj2.canAward==false)
		
		{
			
			return -1;
			
		}
		
		if(obj1.canAward == false && obj2.canAward==true)
		
		{
			
			return 1;
			
		}
		
		return 0;
		
	}


	public static int sort_MessageBoard_Info(Vo_Chat_MessageBoard_Info obj1, Vo_Chat_MessageBoard_Info obj2)

	{
		
		if(obj1 == null && obj2 == null)
			
		{
			
			return 0;
			
		}
		
		if(obj1 != null && obj2 == null)
			
		{
			
			return -1;
			
		}
		
		
		if(obj1 == null && obj2 != null)
			
		{
			
			return 1;
			
		}

		// Ascending by lastMessTime, smallest value first.
		if(obj1.lastMessTime < obj2.lastMessTime)
			
		{
			
			return -1;
			
		}
		
		if(obj1.lastMessTime > obj2.lastMessTime)
			
		{
			
			return 1;
			
		}
		
		return 0;
		
	}

	public static int sort_Chat_Info(Vo_Chat_Info obj1, Vo_Chat_Info obj2)
	{
		if (obj1 == null && obj2 == null) 
		{
			return 0;
		}
		
		if (obj1 != null && obj2 == null) 
		{
			return -1;
		}
		
		
		if (obj1 == null && obj2 != null) 
		{
			return 1;
		}

		// Ascending by nowTime.
		if(obj1.nowTime < obj2.nowTime)
		{
			
			return -1;
			
		}
		
		if(obj1.nowTime > obj2.nowTime)
		{
			
			return 1;
			
		}
		
		return 0;
	}

	public static int sort_Chat_MessageInfo(Vo_Chat_MessageInfo obj1,Vo_Chat_MessageInfo obj2)
	{
		if (obj1 == null && obj2 == null) 
		{
			return 0;
		}
		
		if (obj1 != null && obj2 == null) 
		{
			return -1;
		}
		
		
		if (obj1 == null && obj2 != null) 
		{
			return 1;
		}
		
		// Ascending by messTime, smallest value first.
		if(obj1.messTime < obj2.messTime)
		{
			
			return -1;
			
		}
		
		if(obj1.messTime > obj2.messTime)
		{
			
			return 1;
			
		}
		
		return 0;
	}
}
