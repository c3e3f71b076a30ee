/*
 * Checks quests: hidden until the skill tutorial ends, advanced by kills and direct updates,
 * flagged by a badge when one is done, paid after a delay, replaced by one not already shown,
 * capped at their target and saved. Quests re-reads the shown quests on every use, so after a
 * finish the same index can hold a different quest.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class QuestTests : SceneTest
{
    static QuestData[] Quests => QuestManager.Instance.GetQuest();

    /// <summary>
    /// Items are named QuestItem1 to QuestItem3 in the order of the shown quests, and a frame must
    /// pass after the click before they can be found.
    /// </summary>
    static QuestItem OpenQuests(int item)
    {
        Find<MyButtonEvent>("QuestButton").OnClickButton();
        Engine.Frame(Engine.FrameTime);
        return Find<QuestItem>("QuestItem" + item);
    }

    [Fact]
    public void DoneQuestPaysAndMakesWayForANewOne()
    {
        // The quest button is absent until FINISH_TUTORIAL is posted with the SKILL step.
        Assert.Null(GameObject.Find("QuestButton"));
        EventManager.Instance.PostNotification(EVENT_TYPE.FINISH_TUTORIAL, null, (int)TUTORIAL.SKILL);
        QuestData first = Quests[0];
        OpenQuests(1).GetValue(); // not done: nothing happens
        // Assert.Same checks by reference that the unfinished quest was not replaced.
        Assert.Same(first, Quests[0]);
        for (int i = 0; i < 3; i++)
            Assert.Equal("0/" + Quests[i].ConditionFinal, Find<QuestItem>("QuestItem" + (i + 1)).lbValue.text);
        Assert.Null(GameObject.Find("QuestBadge"));
        GameObject.Find("QuestUI(Clone)").SetActive(false);
        // A mob built with (1, 10, 10) counts as a boss here: the kill adds 1 to each quest whose
        // condition type is 2 or 3 and nothing to the others.
        QuestManager.Instance.KillMob(new MobData(1, 10, 10)); // a boss
        foreach (QuestData q in Quests)
            Assert.Equal(q.ConditionType == 2 || q.ConditionType == 3 ? 1 : 0, q.ValueCurrent);

        QuestData done = Quests[0];
        // Raising a quest's progress to its target marks it done and shows the badge.
        QuestManager.Instance.UpdateQuestValue((QUEST_TYPE)done.ConditionType, done.ConditionFinal);
        Assert.NotNull(GameObject.Find("QuestBadge"));

        int[] shown = Quests.Select(q => q.Id).ToArray();
        ResourceData res = ResourceManager.Instance.GetResource(done.EffectId);
        double before = res.ValueCurrent;
        QuestItem item = OpenQuests(1);
        Assert.Equal(done.ConditionFinal + "/" + done.ConditionFinal, item.lbValue.text);
        // The reward is not paid at once. After 5 s the resource has grown by EffectFinal, and
        // slot 1 holds a quest that was not shown before, starting at 0.
        item.GetValue();
        Assert.Equal(before, res.ValueCurrent);
        Engine.Wait(5);
        Assert.Equal(before + done.EffectFinal, res.ValueCurrent);
        Assert.DoesNotContain(Quests[0].Id, shown);
        Assert.Equal("0/" + Quests[0].ConditionFinal, item.lbValue.text);
    }

    [Fact]
    public void NewQuestIsNotShownProgressCapsAndIsSaved()
    {
        EventManager.Instance.PostNotification(EVENT_TYPE.FINISH_TUTORIAL, null, (int)TUTORIAL.SKILL);
        QuestManager.Instance.UpdateQuestValue((QUEST_TYPE)Quests[0].ConditionType, Quests[0].ConditionFinal);
        Assert.NotNull(GameObject.Find("QuestBadge"));
        QuestManager.Instance.FinishQuest(Quests[0]);
        Assert.Null(GameObject.Find("QuestBadge"));
        // Twenty rounds cycle through the three slots. Each finished quest is replaced by one that
        // was not shown, starts at 0, and has a target between 1 and 3 times its base.
        for (int n = 0; n < 20; n++)
        {
            int[] shown = Quests.Select(q => q.Id).ToArray();
            QuestManager.Instance.UpdateQuestValue((QUEST_TYPE)Quests[n % 3].ConditionType, 1);
            QuestData fresh = QuestManager.Instance.FinishQuest(Quests[n % 3]);
            Assert.DoesNotContain(fresh.Id, shown);
            Assert.Equal(0, fresh.ValueCurrent);
            Assert.InRange(fresh.ConditionFinal / fresh.ConditionBase, 1, 3);
        }
        // Adding 5 past the target caps the progress at ConditionFinal.
        QuestManager.Instance.UpdateQuestValue((QUEST_TYPE)Quests[0].ConditionType, Quests[0].ConditionFinal + 5);
        Assert.Equal(Quests[0].ConditionFinal, Quests[0].ValueCurrent);
        QuestManager.Instance.UpdateQuestValue((QUEST_TYPE)Quests[1].ConditionType, 1);

        // The snapshot holds the id, progress, target and reward of each shown quest, and a
        // restart must reproduce it exactly.
        string Saved() => string.Join(" ", Quests.Select(q => q.Id + ":" + q.ValueCurrent + "/" + q.ConditionFinal + "=" + q.EffectFinal));
        string before = Saved();
        Restart();
        Assert.Equal(before, Saved());
    }
}
