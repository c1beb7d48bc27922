/// <summary>
/// Steps of the story guide; GuideDramaMgr casts its step counter to this, so StepN is N. Steps 8
/// to 11 have no action of their own.
/// </summary>
public enum eDramaStep
{
    Step1 = 1,
    Step2 = 2,
    Step3 = 3,
    Step4 = 4,
    Step5 = 5,
    Step6 = 6,
    Step7 = 7,
    Step12 = 12,
    Step13 = 13,
    Step14 = 14,
    Step15 = 15,
    Step16 = 16,
    Step17 = 17,
    Step18 = 18,
    Step19 = 19,
}
