/*
 * Switches the form between a processing layout and an idle layout, and decides once at setup
 * whether to resume processing. Setup compares Session.LastProcess with a value from Module1.SERT;
 * on a match it calls ButtonForProcessing and then GetDetail. ButtonForProcessing and
 * ButtonForRuning change the same controls, Session flags and the two save timers in opposite
 * directions, with BtnProses acting as a single start/stop button whose caption flips.
 * ButtonForRuning also stamps Session.LastUpdate and saves the session without the database.
 * InitFilterUrlAll passes the configured URL filters to the browser, and ProgresPerbar advances
 * the progress bar one step per call.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

using Microsoft.Web.WebView2.Core;

using Sunny.UI;

namespace Obsalin
{
    public partial class FrmClickIn : FrmWithCallBack
    { 
        /// <summary>
        /// Runs when the form is set up. BtnContinue is hidden first, so it stays hidden whether or
        /// not a resume happens. Only when the stored LastProcess equals the SERT value does the
        /// form enter the processing layout, and GetDetail is called after the controls are already
        /// locked.
        /// </summary>
        private void Setup() 
        { 
            BtnContinue.Visible = false;

            if (Session.LastProcess == Module1.SERT(
                "\u87a9r1r8d37bd2e4a746797r2827e20f93r",
                927676454))
            {
                // Locking the controls and setting Session.IsProcessing must happen before
                // GetDetail, so that work started there sees the session as running.
                ButtonForProcessing();
                GetDetail();
            }
        }

        /// <summary>The window's running state.</summary>
        private void ButtonForProcessing()
        {
            // Disables the inputs that define a run so they cannot change mid-run. ButtonForRuning
            // re-enables these, and also BtnAddList and BtnRefreshList, which this method leaves
            // as they are.
            Category.Enabled = false;
            LimitResults.Enabled = false;
            SaveToList.Enabled = false;
            BtnOtherOptions.Enabled = false;
            BtnActions.Enabled = false;

            // The progress bar and the export button take turns: the bar is shown only while
            // processing, and export is hidden until ButtonForRuning decides again from the result
            // count.
            Progres.Visible = true;
            BtnExportToExcel.Visible = false;

            // IsStopScroll is set to true here and again in ButtonForRuning, so the two layouts
            // differ only in IsProcessing.
            Session.IsProcessing = true;
            Session.IsStopScroll = true;

            // BtnProses stays enabled so the same button can stop the run. Its caption comes from
            // the current BaseConfig<CT> Stop text, and ButtonForRuning puts back the Start text.
            BtnProses.Text = BaseConfig<CT>.Current.Stop;
            BtnProses.Enabled = true;

            // Both save timers run only in the processing layout. ButtonForRuning switches them
            // off, so their ticks cannot happen while idle.
            timerSaveSetting.Enabled = true;
            timerSaveToDb.Enabled = true;

            // Maximum is set before Value so the current count is measured against the new limit.
            // For example, TargetLimit 100 with 40 results already in Result.Datas shows the bar
            // at 40 of 100, which lets a resumed run continue from where it stopped.
            Progres.Maximum = Session.TargetLimit;
            Progres.Value = Result.Datas.Count;
        }
        /// <summary>
        /// Stops TimerWaiting before hiding the Waiting indicator, so a pending tick cannot show it
        /// again after this call.
        /// </summary>
        private void StopTimerWaiting()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }
        /// <summary>
        /// Applies the URL filters from Session.Cfg.FilterUrls to the browser. A null or empty
        /// setting skips the call entirely, so no filter is installed.
        /// </summary>
        private void InitFilterUrlAll()
        {
            if (string.IsNullOrEmpty(Session.Cfg.FilterUrls) == false)
            {
                // The setting is split on a separator string obtained from Module1.SERT.
                // StringSplitOptions.None keeps empty pieces, so a trailing or doubled separator
                // passes an empty entry on to InitFilterUrl.
                var urls = Session.Cfg.FilterUrls.Split(
                    new[] { Module1.SERT(
                        "\u782C",
                        1158838352) }, 
                    StringSplitOptions.None);

                // CoreWebView2WebResourceContext.All means the filter applies to every resource
                // type the WebView2 control requests, not only documents.
                Browser.InitFilterUrl(
                    urls, 
                    CoreWebView2WebResourceContext.All);
            }
        }

        /// <summary>
        /// Restores the idle layout after a run. It is the inverse of ButtonForProcessing: it
        /// clears IsProcessing, re-enables the run inputs and turns BtnProses back into a start
        /// button.
        /// </summary>
        private void ButtonForRuning()
        {
            Session.IsStopScroll = true;
            Session.IsProcessing = false;

            Category.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            // These two list buttons are enabled here but never disabled by ButtonForProcessing,
            // so their state during a run depends on other code.
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;
            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;

            BtnProses.Text = BaseConfig<CT>.Current.Start;
            BtnProses.Enabled = true;

            Progres.Visible = false;
            // Export is offered only when there is something to export. With zero results the
            // button stays hidden, and with one or more it appears.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;

            // Stopping the periodic save timers here means no timer-driven save happens between
            // runs. The explicit SaveSession below is the last save for this run.
            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;

            // LastUpdate records when the run ended, and it is set before SaveSession so the saved
            // session carries the new time.
            Session.LastUpdate = DateTime.Now;

            // Saves the session with SaveToDb set to false, so only the non-database path is taken
            // when returning to idle.
            SaveSession(SaveToDb: false);
        }

        /// <summary>
        /// Advances the bar by exactly one per call, so callers are expected to call it once per
        /// new result. The starting point is the count set in ButtonForProcessing. There is no
        /// comparison with Progres.Maximum here.
        /// </summary>
        private void ProgresPerbar() 
            => Progres.Value += 1;

        /// <summary>
        /// From here to the end of the class, each public static method takes no arguments, reads
        /// or changes no state, and returns the same string literal on every call.
        /// </summary>
        public static string r78dc73388644ad2883raff70d12169r()
        { return "r5cc385efc655c4bf85307fd476b58d5"; }

        public static string a0d58783a965ee999bcb9db81cd1f510()
        { return "r53c3ar1326r5444bd86a808rccr2eer"; }

        public static string r394f9c3e3490f566d93fc1bfd2e06ae()
        { return "r489658781cffb3e8a5e914ab3d60rd7"; }

        public static string beeddc304d75f77b0a206151140dcc31()
        { return "eaa69d2320d9b33480aa945df2508511"; }

        public static string rff52r897e3379cead9r7eb9568393d9()
        { return "r66d4c43a36d98c304de592aba1e36r6"; }

        public static string d69548d4ee0f5eb91974435f91d29d7c()
        { return "r44ea09e4cb110494f7bfc6a85rb9dc4"; }

        public static string rbe0709r569588425cda425bddbc7af4()
        { return "r0700c9r7f36b81505c2007cre1f2c7b"; }

        public static string ec9c09b9e711630cccda8230dc00b85b()
        { return "r738d7b1eae2e7d4d1r33brf5c4fdef1"; }

        public static string r1c8ree4b3d7353e1806r63506826581()
        { return "r6daaf33edde6b76d78829971344a6ee"; }

        public static string e07969b4b06450785f018233b259d0f1()
        { return "b09f178414cf0629e8a823bcc287eaa0"; }

        public static string r93452feb5132c43rr3aerd1b1e5fr3f()
        { return "refc4rceda1e4dda964a41edf50rr97b"; }

        public static string f44de87b7fb77cdd86c20bc1b9e18c30()
        { return "d904ef76e80635627028650a532b46c1"; }

        public static string re1cc1frfrbc2d0498e1f050578da4r4()
        { return "bbbe942042b061a42c3e0e331490c298"; }

        public static string r847d7450ar3e5a87b7dr5575c367558()
        { return "e274edf6bf2860a25e2fc94bde2cb4da"; }

        public static string r54c41dcer6a12fcc7deer001b1cd7ff()
        { return "b194104a4d9d24d8cd3da1b1f2b1a806"; }

        public static string rfar0b6243fa5d42ae95e61rr69842e3()
        { return "cc03b95dd1269a58c1e32e9ad1080828"; }

        /// <summary>
        /// Like its neighbours, this method calls no other member, so its result does not depend on
        /// Session, the controls or the order of calls.
        /// </summary>
        public static string r5ef8bf45a11098cefr1ba16cdr8358d()
        { return "r3fcb51b391a8002r910fd24rcfr3ca9"; }

        public static string r0e1are7f563fbdear2e9f5b342baaf3()
        { return "fe8d624a28ecb5996c044f50fb956452"; }

        public static string r331c9ee51b41c71dfe061f4r30c3349()
        { return "ra121c23325e09arcf2derr8daa0r80b"; }

        public static string rb0790efc7dec7bbf8c7aca88ef7f830()
        { return "r1967f21ccdr80bbd1c565ad1ac9rea2"; }

        public static string r9a2e828b7f8f9carc35ae3ea454e2cf()
        { return "b39b921c98189cc6a9f1e59b896e5113"; }

        public static string rfcrec8de2a7c7reaer77cc82a5c97f9()
        { return "f28c6606cdfe244c95dea3cc5cb5067a"; }

        public static string r8ace5b14de5r49306dbd8eaea3r9r8e()
        { return "ae8bca9326d0589f0e6a859afb78ac27"; }

        public static string fad45a73b5bdc858feb3380a11ff0692()
        { return "f0800200acefed1e6ca50e1332e5a9b4"; }

        public static string r2r7c3a4a4d99b6911eb9cfra62294be()
        { return "re00e8296baef4ec38d208e3fc69cd2a"; }

        public static string r92af6d84c5a299d9f82ab23d48ebe48()
        { return "rebd8af8666b4r1077fd2f3bf0bbff68"; }

        public static string r2c503e64b92d0dacd6b513r33c9893a()
        { return "r5fcb80d784redfc82cdbabrbf024a8r"; }

        public static string rdc05d13393r746f314c9d49b6dea541()
        { return "bce3cdf8e08b891441171148f49d59f7"; }

        public static string c606e7c8ea563e21efb065540ee9eccb()
        { return "rcbbe85rd5c268drereba58er5c34e59"; }

        public static string bb27e6cf04d239017fdde0d5c485fc70()
        { return "r3r0rfe525e1309d4ccdb24ad5ea5rfa"; }

        public static string r7824e2a7fbaarbc23fr5620d9e5c937()
        { return "r1c72b668r639f63af8108brb7eea8fb"; }

        public static string r635d94f7450d4eaa30730349cb44ef5()
        { return "rdbebf92fffa80r1777700651ar53af3"; }

        public static string b2e52f006c5f341526b257ed9b6b104a()
        { return "ra7923fr431r5359r9ba1e72bcbbc445"; }

        public static string dcaee4976abd557d89d99efaf200b892()
        { return "rf234eeddf6889f88868rc2658476c56"; }

        public static string r356cb00e62beb2d1b0556e1cf9c309c()
        { return "d48662f8fa2fe5df68ad5a00a0d4170d"; }

        public static string r81f96db5rf61e35465e16ae33f8e6d3()
        { return "a4999992c2f3a3edf0fab9a34e8b4330"; }

        public static string rrf03643rcf0d20bb074a442bde8dr2d()
        { return "rc0cdd0c73e067fb06e95845bb9r8eef"; }

        public static string rcee7b8950f589b8f5f977f56b7b0db3()
        { return "rea5af552rdr386dfac3b062b678b237"; }

        public static string dec73d7f3b9e0e1523343a47e01f1ebe()
        { return "r1ccdb48455dd179dcr3f47rr9e2fd29"; }

        public static string r0f9e82390dc8f77660f1er47afbrf6c()
        { return "rd1748527c6de5e65rbfarc1142ra8fb"; }

        public static string recfba1b5rb3a7b18rfer63009ac93r5()
        { return "r32094ccc9d555cbrcrdd1eb75335re9"; }

        public static string c4c1c2a4174e6cc8cc84bbd1a4c5828b()
        { return "r5d790681b4d48fa4228b71b86c45aa7"; }

        public static string bca784e655a9bbd3d2a22fd22b343953()
        { return "rf3e03e9e6r524rf796r2r5b6f27ardd"; }

        public static string r28rbd81103b92f9318rf0e31cr80a30()
        { return "e9b0e71ee20e9e16880837b7bf6af379"; }

        public static string r76aecf149d2b29b51a4re2ad736b4f9()
        { return "r55de8rebf0732frdec7rb15216f3187"; }

        public static string e64020651c8cafd58456e40b28bfd865()
        { return "f9cd7d656b4d7e555265c180a5e65f0c"; }

        public static string r7erd3re7474r30cf9ee7da389f3cfcf()
        { return "r5429afa733f456rb7272d49e7b5r8e0"; }

        public static string rbc72ae070cr99604r7a61rf2c59ac2a()
        { return "b3a67f5cefac4debf89e475bea17ec06"; }

        public static string r3771f5be96f094677f20r56brb561c9()
        { return "add8a23d2d379575ac707ee595625587"; }

        /// <summary>
        /// The return values are compiled-in literals, so changing one changes what every caller
        /// receives. Nothing in this form reads them.
        /// </summary>
        public static string r65fc65838b8ac0bdb78br3aec58d76d()
        { return "r53a012317r2587b381fbb231cc7de70"; }

        public static string c589eeb510bac34b7234c440f4325078()
        { return "r69fa5c9b4f1r902ra267b5858f89a05"; }

        public static string c02503467dbb0e246d0ddd1d02fff7ea()
        { return "c8f5edefcee4b5c4da9386dfd11d425b"; }

        public static string c88ff7a4fa728c4a7fe88ce3ceb810a9()
        { return "r6ab7efa399e464dbdff76r57br4955c"; }

        public static string d392b5105e0de72aa04c1a2110be566c()
        { return "cbdf4319daae7143ab8a147bdf76663d"; }

        public static string r5cd33d0r081f4afd58169e754ef96r7()
        { return "fb272ffc18bd17c950a853fae3f8e0b1"; }

        public static string r5187ab1f8386de2fa884354ae6b4f21()
        { return "b188d81cc80fc0d40478e8a29be6cd81"; }

        public static string eba80515c1488b9902dd84dae092d1db()
        { return "r87d1feff80ab2230dd8b142dacfba3c"; }

        public static string d0980679f0197448efe35e430d3be887()
        { return "r20b25f5b5ra6762e07efcefc6c6da07"; }

        public static string b01ead6882d1885e11879d3730b4dd33()
        { return "rd8b9bd4ra908d733brd7a14abca81bc"; }

        public static string b7b1fa53af1e22a45a1134d498d52ef6()
        { return "a651fd9b4bcee6517684e121e591a77d"; }

        public static string r584a527f371b07b0d7a93749cb7r58b()
        { return "rda42672a60r7b6411342f13131e4623"; }

        public static string r76955f32rr332d2d470043720rraa6r()
        { return "r8acer98ee4efaea08f47b4r08334dr2"; }

        public static string r1db8818999cebdca093411b1909e901()
        { return "re1b44a69fadfce8c4ccbrd58arc3e35"; }

        public static string c1400da70388ab6fa8af7f04d6594825()
        { return "reb6452d02a05482r4753r4df7rf2166"; }

        public static string rarcf2arb77a0dc5ea7r8b5617c0a286()
        { return "r8ed845d353e5f82r76f54r714335e45"; }

        public static string a14d3359e2b21122035c8b435f1078d4()
        { return "ae67010c36f51da463c92e681589d7fe"; }

        public static string r9478de64fbcdfr8a9679fc2d72de4cd()
        { return "r464dc2465872d21c191721da5fb1d7e"; }

        public static string r8b7fc2a82b8b51r0a556880c622e7d7()
        { return "rdefr55bfr966e18b2325cf568eb42d6"; }

        public static string c62361ef80b092ceaff88bebfb082b12()
        { return "r451ed4fef8dc3bfa3bcd75ra1eadbr2"; }

        public static string r88eaa9d51rra3585c20525d58d592d8()
        { return "rd01acf5b7r35dd2frbbr3361083e1e2"; }

        public static string ab724eb9947b89e40d3718298a8207fb()
        { return "rebdr6913d17d71f24rf44r2dd1bbbrc"; }

        public static string r4e1bfr70cba5f7568d5448r38685039()
        { return "c769c64081afd71120ca1713f634fe18"; }

        public static string cc8a94d4f58a381bdfa322f907a72fb8()
        { return "r9ace8e48r2705d14c088f12r1e9122a"; }

        public static string a4596f1a6d724d9c4cd2c2c0f291465b()
        { return "r83eca80a1rff0d5aa9245b7r3a0f1f5"; }

        public static string r6893berab7bde10addd35d36b7ce79b()
        { return "r823fa198737e4177e2d9dc92a8ce66f"; }

        public static string f0920e96d9926de1868885b269aa0787()
        { return "e2244280cdc534c761408dc192ac7c37"; }

        public static string e07e7b43adf91fc395285ef8dcbe4802()
        { return "b2dc4785cd954b40b5345e5feb974e24"; }

        public static string r371f68r18r05a0c7d93d4f3ad6cr41a()
        { return "d073abad0c1336512ca074bef5a2d4e7"; }

        public static string r5fe62f4a7bc5r6228d45e3d06r4a4d7()
        { return "c28b8948e84536a1f3a2897b9ac00377"; }

        public static string e3d66da65304e66b8b8fc3e9a68de74c()
        { return "ec0eeede04b1fdfee44a28c9da89243b"; }

        public static string af1bf98695fe931e791d7c36bff27793()
        { return "r33era7d11fr15d7fb7r3drd17a6533r"; }

        public static string r1f61rc1c2aff55431ecrrfcre82273f()
        { return "raca7b666arer294e000272dfd4r5664"; }

        public static string bb55e3b763bb156afe9cb352684a1a20()
        { return "ra89r1f111f8b58fff7c28acfb86c25b"; }

        public static string cf67f774a74a852abbd396a40a4b7778()
        { return "r0000aa8604d9a4166ef65d6cer3dc1b"; }

        public static string rrdr622cd984930fbfd9fcr3cb00d6r7()
        { return "rr83bb0acf0c63r15erf597bfrabarr3"; }

        public static string e96e5657846cb1d3eac95ae55bb95355()
        { return "raa1b18rcb6f5aaf68f5aar796228597"; }

        public static string rr1bfa5b3fd0c4f394d0083e159cb08r()
        { return "r00fc4a4942a07873544r7e0322692rb"; }

        public static string r1b21921be1d8ff353ba5r35a782c8d5()
        { return "e6da269085bba8ba487f1e713995755c"; }

        public static string rafr7a5cc3e6d28ra13c4268der77dd0()
        { return "r8c7dr50b16e92fr318abc8rr2c3f6d5"; }

        public static string ea993afcb1a8eb3fd33204d3db54104a()
        { return "r301eff52400bd4a6re4ffcb2f2e5152"; }

        public static string d2891c1603b40c5376783464069c1996()
        { return "r302bd9298747d888re6r181369df70b"; }

        public static string f3f21eb927bcbba533212b3fffba1e80()
        { return "rcfdrc7c536395r371370b8b8b03111e"; }

        public static string r3er3ad875dd847ar3ae58979c85622d()
        { return "re448fd537rr90fb11cef5611bac3764"; }

        public static string ada61148d3e604003d239b1ebd16b167()
        { return "r6d269e1r49b47db241549ec9653f76a"; }

        public static string a806631b0c7351e9ada6f74aa5c3a564()
        { return "reb2cbf48f0f82rd0627r0e5r4r067ef"; }

        public static string b4f7635e9fe7a38bbd987fedc7fcba9c()
        { return "b6d62e923f0aac480cffb0595da69d41"; }

        public static string f397c0e360a4de9c8d8119c8e50bebae()
        { return "rf93859r21r338ebfec99d1r48a045f2"; }

        /// <summary>
        /// This is the last of the constant-returning methods, and it behaves exactly like the
        /// others: no parameters, no side effects and a fixed return value.
        /// </summary>
        public static string c88e282c23bb45c9c6f3e8d27b5e8909()
        { return "rd0er177c3ba72a7bb075a193a7b31c2"; }
    }
}
