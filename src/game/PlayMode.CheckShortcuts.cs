using System;
using System.Linq;
using System.Threading.Tasks;
using Godot;
using RO2.Net;
using RO2.UI;

namespace RO2;

public partial class PlayMode : Node
{
    /// A line an NPC says to the own character: the bubble over it (when the options show NPC
    /// bubbles) and the line in the chat, the way the NPCs' talk on the map is shown.
    private void Say(string name, string text)
    {
        // The bubble shows only with NPC bubbles on and a view of that name in sight. The chat
        // line is always added.
        if (GameSettings.Current.BubbleNpcs && View(name) is { } npc) npc.Say(text);
        OnChat(0, name, text, 0);
    }

    /// A heading of the quest log's text (objectives, story, reward), in the quest gold.
    private static string QuestHeading(string text) => $"[color=#{QuestGold.ToHtml(false)}]{Esc(text)}[/color]";

    /////////////////// mais ajudantes dos testes no jogo ///////////////////

    // ---- o que o personagem tem ----

    // Quantas unidades do item o inventario tem.
    private int InventoryCount(int itemId) => World.Inventory.TryGetValue(itemId, out var have) ? have.Count : 0;
    private int Possui(int itemId) => InventoryCount(itemId);

    // Quantas unidades do item estao no armazem do kafra (nada antes de ele chegar).
    private int Banco(int itemId) => _storage?.FirstOrDefault(i => i.ItemId == itemId)?.Count ?? 0;

    // Quantos livros da livraria aberta o inventario tem, somados.
    private int BookCount() => _shopOpen?.Items.Sum(i => InventoryCount(i.ItemId)) ?? 0;

    // A experiencia de base e o nivel de base do personagem agora.
    private long OwnCxp() => World.OwnStats?.Cxp ?? 0;
    private int OwnLevel() => World.OwnStats?.Clv ?? 0;

    // Os botoes do NPC que o jogador tem na mao: os da conversa a vista.
    private int PainelDoNpcNaMao() =>
        Enumerable.Range(1, 11).Count(k => _npcBox.Get<BaseButton>($"question_{k:00}") is { } b && b.IsVisibleInTree());

    // ---- no mapa ----

    // A altura (UE) do fundo debaixo do ponto: o chao que o raio acha atravessando a agua.
    private float SeaBed(Vector3 ue) => GroundBelow(ue).Z;

    // Para onde aponta uma direcao do mapa (UE), em graus, como o rumo do personagem.
    private static float ForwardYawOf(Vector3 dirUe) => Mathf.RadToDeg(Mathf.Atan2(dirUe.Y, dirUe.X));

    // Anda ate o ponto (x, y) do mapa como o clique no chao e para la (dez segundos no maximo).
    private async Task NoJeito(float x, float y)
    {
        // After ten seconds AutoWalkTo is cleared even if the walk did not finish.
        WalkTo(new Vector3(x, y, 0));
        await TUntil(() => AutoWalkTo == null, 10);
        AutoWalkTo = null;
    }

    // ---- o roteiro do treino (TestTutorialQuest) ----

    private TrainingCheck Treino => new() { mode = this, map = ((NetConnection)Server).CurrentMap, shot = CmdArg("snap", "user://treino.png") };

    // Clica no NPC pelo nome e espera ele falar.
    private Task NpcSay(string name) => Treino.Talk(name);

    // O botao Quests do NPC, e as paginas da fala ate a ultima (a lista das missoes).
    private Task ChooseNpcMenu() => Treino.OpenQuests();

    // O que aconteceu no roteiro, com a missao, os baloes e o rumo do mapa nessa hora.
    private void Fato(string what) => Treino.LogQuest(what);

    // ---- cursores e dicas ----

    private CursorCheck Cursores => new() { mode = this, cam = Camera, size = GetViewport().GetVisibleRect().Size };

    // O rato parado no ponto da tela: o cursor que o jogo poe ali e o controle embaixo.
    private Task Hover(Vector2 at, string what) => Cursores.Hover(at, what);

    // Se o ponto do mundo aparece na tela (na frente da camera e dentro dela).
    private bool OnScreen(Vector3 p) => Cursores.OnScreen(p);

    // O rato parado no meio do controle, como o jogador: a dica sai e a foto fica em user://NOME.png.
    private async Task HoverTip(Control control, string name)
    {
        Vector2 at = control.GetGlobalRect().GetCenter();
        GetViewport().WarpMouse(at);
        var motion = new InputEventMouseMotion();
        motion.Position = at;
        motion.GlobalPosition = at;
        Input.ParseInputEvent(motion);
        await Wait(1.0);                                   // a dica espera o rato parar meio segundo
        GetViewport().GetTexture().GetImage().SavePng($"user://{name}.png");
        // Newlines in the tooltip are flattened so the log stays on one line.
        GD.Print($"[teste] dica {name}: {control.TooltipText.Replace('\n', ' ')}");
    }
}
