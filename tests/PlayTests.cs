/*
 * Plays level 0 frame by frame with held keys and checks the hero's movement, item pickups, a
 * torpedo's approach and the hits that end a run. Items are placed by setting their trmComp
 * coordinates. The last test drives SpriteManager and PoolManager directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : Game
{
    [Fact]
    public void UpArrowRaisesTheHeroAndLettingGoOrDownArrowSinksIt()
    {
        Load(0);
        Play();
        Hero hero = Hero.GetIns();
        Assert.True(hero.fsm.IsCurrStateID("MOVE_DOWN"));

        Run(1, KeyCode.UpArrow);
        Assert.True(hero.fsm.IsCurrStateID("MOVE_UP"));
        float y = hero.trmComp.y;
        Run(10, KeyCode.UpArrow);
        // Ten more frames held raise y by 1, which is 0.1 a frame.
        Assert.Equal(y + 1f, hero.trmComp.y, 3);
        Run(1);
        Assert.True(hero.fsm.IsCurrStateID("MOVE_DOWN"));
        // The left mouse button rises like the up arrow; when it is held together with the down
        // arrow, down wins.
        Run(1, KeyCode.Mouse0);
        Assert.True(hero.fsm.IsCurrStateID("MOVE_UP"));
        Run(1, KeyCode.Mouse0, KeyCode.DownArrow);
        Assert.True(hero.fsm.IsCurrStateID("MOVE_DOWN"));
        Run(150);
        Assert.Equal(Hero.BOTTOM, hero.trmComp.y);

        hero.Date.heroInfo.Hp = 0;
        // With Hp at 0 input is refused, so the up arrow leaves the hero sinking.
        Assert.False(hero.CanInput());
        Run(1, KeyCode.UpArrow);
        Assert.True(hero.fsm.IsCurrStateID("MOVE_DOWN"));
    }

    [Fact]
    public void TouchingAnItemStartsItsEffectCountsItAndPoolsIt()
    {
        Load(0);
        Play();
        Hero hero = Hero.GetIns();
        Item protect = ItemManager.GetIns().itemList[1];
        // Putting the item on the hero gets it taken on the next frame.
        protect.trmComp.x = hero.trmComp.x;
        protect.trmComp.y = hero.trmComp.y;
        Run(1);
        Assert.Equal(1, Counter.ItemProtectNum);
        Assert.True(hero.heroProtectedComp.IsOn());
        Assert.DoesNotContain(protect, SpriteManager.GetIns().spriteList);
        Assert.Same(protect.gameObject, PoolManager.GetIns().Get("itemProtected").go);
        hero.Hurt();
        // The protection takes the hit, so Hp stays 3; after 500 frames it has worn off.
        Assert.Equal(3, hero.Date.heroInfo.Hp);
        Run(500);
        Assert.False(hero.heroProtectedComp.IsOn());

        // Two units away: taken only with the absorb item's reach.
        Item accelerate = ItemManager.GetIns().itemList[0];
        Item absorb = ItemManager.GetIns().itemList[2];
        accelerate.trmComp.x = hero.trmComp.x + 2.3f;
        accelerate.trmComp.y = hero.trmComp.y;
        Run(1);
        // At 2.3 units the item is out of plain reach.
        Assert.Equal(0, Counter.ItemAccelerateNum);
        absorb.trmComp.x = hero.trmComp.x;
        absorb.trmComp.y = hero.trmComp.y;
        accelerate.trmComp.x = hero.trmComp.x + 2.3f;
        // Within two frames the absorb item is taken, and its reach takes the accelerate item too.
        Run(2);
        Assert.Equal(1, Counter.ItemAbsorbNum);
        Assert.Equal(1, Counter.ItemAccelerateNum);
        float distance = Counter.Distance;
        Run(1);
        // Accelerated, a frame covers 0.4, twice the 0.2 a frame seen in LevelTests.
        Assert.Equal(distance + 0.4f, Counter.Distance, 3);
    }

    [Fact]
    public void TorpedoWaitsWarnsAndShootsAndItsHitsEndInResurrectionOrGameOver()
    {
        Load(0);
        Play();
        Hero hero = Hero.GetIns();
        Torpedo first = SpriteManager.GetIns().spriteList.OfType<Torpedo>().First();
        RunUntil(() => hero.trmComp.x > first.trmComp.x - Torpedo.WARN_DIS);
        Run(1);
        // Once the hero is within WARN_DIS, the torpedo sits at BOTTOM.
        Assert.Equal(Hero.BOTTOM, first.trmComp.y);
        Run(40, KeyCode.UpArrow);
        first.SetState(Bullet.BEFORE_SHOOT);
        Assert.Equal(Hero.BOTTOM, first.trmComp.y);
        Assert.Equal(50f, first.trmComp.x);

        // Dodged: it leaves the view and goes back to the pool, with its warning.
        Host.Hold(KeyCode.UpArrow);
        // Holding up keeps the hero clear until the torpedo leaves the sprite list. Hp stays 3,
        // and both the torpedo and its warning effect end up back in the pool.
        RunUntil(() => !SpriteManager.GetIns().spriteList.Contains(first));
        Host.Hold();
        Assert.Equal(3, hero.Date.heroInfo.Hp);
        Assert.True(first.trmComp.x < 50f);
        Assert.Same(first.gameObject, PoolManager.GetIns().Get("Torpedo").go);
        Assert.NotNull(PoolManager.GetIns().Get("TorpedoPreEff"));

        hero.Date.heroInfo.Hp = 1;
        RunUntil(() => State != GameState.GS_PLAYING);
        // With Hp at 1, the next hit empties it and gives the resurrection state rather than game
        // over.
        Assert.Equal(GameState.GS_RESURRECTION, State);
        Assert.Equal(0, hero.Date.heroInfo.Hp);
        Assert.Equal(1, Counter.DieNum);

        Utils.Resurrection_cout = 0;
        hero.Date.heroInfo.Hp = 1;
        hero.Hurt();
        // With no resurrections left, Hurt goes to game over at once, without a frame.
        Assert.Equal(GameState.GS_GAMEOVER, State);
    }

    [Fact]
    public void SpriteManagerKeysSpritesByIdAndThePoolHandsThemBackByName()
    {
        SpriteManager sprites = SpriteManager.GetIns();
        System.Type[] kinds = { typeof(Hero), typeof(Boss), typeof(Torpedo), typeof(Item), typeof(SceneSprite) };
        // The type byte indexes kinds, so type 0 makes a Hero and 3 an Item, each with ID 100 plus
        // its type.
        for (byte type = 0; type < kinds.Length; type++)
        {
            SpriteInfo info = new SpriteInfo();
            info.Type = type;
            info.ID = 100 + type;
            GameObject go = sprites.CreateSprite(info);
            Assert.IsType(kinds[type], sprites.Get(100 + type));
            Assert.Same(go, sprites.Get(100 + type).gameObject);
        }
        SpriteInfo twin = new SpriteInfo();
        twin.ID = 103;
        sprites.CreateSprite(twin);
        // A second sprite with ID 103 adds nothing.
        Assert.Equal(5, sprites.spriteList.Count);
        Assert.Null(sprites.Get(99));

        GameObject item = sprites.Get(103).gameObject;
        item.name = "itemAbsorb";
        sprites.Del(103);
        Assert.False(item.activeSelf);
        // Del pools the object under its GameObject's name, not its type, and deactivates it; Get
        // hands it back active.
        Assert.Null(PoolManager.GetIns().Get("Torpedo"));
        Assert.Same(item, PoolManager.GetIns().Get("itemAbsorb").go);
        Assert.True(item.activeSelf);

        sprites.Unload();
        Assert.Empty(sprites.spriteList);
        PoolManager.GetIns().Put("itemAbsorb", item);
        PoolManager.GetIns().Clear();
        Assert.Null(PoolManager.GetIns().Get("itemAbsorb"));
    }
}
