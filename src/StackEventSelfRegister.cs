/*
 * Stack event that, when triggered, adds itself to the board's view stack, in the pre-tick or
 * post-tick queue according to its moment.
 */
using UnityEngine;
using System;

public class StackEventSelfRegister : StackEvent, IEventTrigger
{
		public StackEventSelfRegister(ELinkPlayMoment moment,float eventTimePrediction, System.Action act):base(eventTimePrediction, act){
				this.Moment = moment;
		}

		private ELinkPlayMoment Moment {get;set;}
		
		void IEventTrigger.Trigger ()
		{
				var stack = Guaranteed<CBoard>.Instance.ViewStack;
				// Any moment other than PRE_TICK goes to the post-tick queue.
				if (Moment == ELinkPlayMoment.PRE_TICK) {
						stack.AddToPreTick(this);
				}else{
						stack.AddToPosTick (this);
				}
		}

		bool IEventTrigger.IsValid {
				get {
						// Always valid, so this event is never filtered out here.
						return true;
				}
		}
}
