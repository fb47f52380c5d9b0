using System; using System.Windows.Forms; using System.Linq;
namespace Tests { [Xunit.Collection("ValteRen")] public class ValteRenProbe { [Xunit.Fact] public void Probe() {
 string err = "";
 Application.ThreadException += (s, e) => err += e.Exception + "\n";
 string today = DateTime.Today.ToString("yyyyMMdd");
 var forms = new Func<Form>[] {
  () => new valteRen.FormMiniNoteBank("C", 21, today.Substring(0,6)+"01", today),
  () => new valteRen.FormMiniNoteBank("C", 22, today.Substring(0,6)+"01", today),
  () => new valteRen.FormGraphZoom(1, today.Substring(0,4), today.Substring(4,2), today.Substring(6,2), "지출"),
  () => new mideNix.FormSetNoteInput("C"),
  () => new mideNix.FormCardCash2("C"),
  () => new valteRen.FormNoticeSave(),
  () => new mideNix.FormMiniNote("C", 19, today.Substring(0,6)+"01", today),
 };
 foreach (var mk in forms) {
  try { var f = mk(); f.Show(); Application.DoEvents(); System.Threading.Thread.Sleep(100); Application.DoEvents(); err += f.GetType().Name + " ok\n"; f.Close(); }
  catch (Exception e) { err += "EX " + e + "\n"; }
 }
 var h = new Form(); var it = new valteRen.uc_itemTree(); h.Controls.Add(it); h.Show(); Application.DoEvents();
 try { it.resetTree(); Application.DoEvents(); err += "itemTree ok\n"; } catch (Exception e) { err += "EX " + e + "\n"; }
 h.Close();
 throw new Exception(err);
}}}
