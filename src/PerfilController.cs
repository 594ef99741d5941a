/*
 * Serves account-administration pages, each one returned as the string built by
 * Theme.GetViewLayoutTemplate from ViewData. The constructor puts per-action script and style
 * lists in ViewBag, and each action sets its own title. MiCuenta fetches data for the session user
 * with one ClientRequest script and passes the first result to the template. The two registro
 * actions pass no data; instead, when given an id, they put a quoted filter condition in
 * ViewBag.Condition. Index alone uses the conventional MVC view.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using global.helper.Session;
using domain.client;
using domain.client.Helper;
using domain.theme;

namespace framework.web.cuenta.Controllers
{
    [SessionCheck]
    public class PerfilController : Controller
    {
        public PerfilController()
        {
            ViewBag.DepFilesJs = new Dictionary<string, object>
            {
                {"micuenta", new List<string> { "~/Content/Perfil/MiCuenta.js" } },
                {"misusuarios", new List<string> { "~/Content/Perfil/MisUsuarios.js" } },
                {"misusuariosregistro", new List<string> { "~/Content/Perfil/MisUsuariosRegistro.js" } },
                {"misperfilesregistro", new List<string> { "~/Content/Perfil/MisPerfilesRegistro.js" } }
            };
            // Here misusuariosregistro reuses MisUsuarios.css rather than a file of its own.
            ViewBag.DepFilesCss = new Dictionary<string, object>
            {
                {"micuenta", new List<string> { "~/Content/Perfil/MiCuenta.css"} },
                 {"misusuarios", new List<string> { "~/Content/Perfil/MisUsuarios.css" } },
                {"misusuariosregistro", new List<string> { "~/Content/Perfil/MisUsuarios.css" } },
                {"misperfilesregistro", new List<string> { "~/Content/Perfil/MisPerfilesRegistro.css" } }
            };
        }

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult MiCuenta()
        {
            ViewBag.Title = "Mi Cuenta";
            // Only the user code is sent here; unlike the HomeController scripts, no company code
            // is included.
            List<ClientResponse> cr = new ClientRequest
            {
                petitions = new List<ClientRequest.Petition>
                {
                    new ClientRequest.Petition
                    {
                        items = new List<ClientRequest.Petition.ItemPetition> {
                            new ClientRequest.Petition.ItemPetition{name="script", value="gbl_obtener_clientes_habilitados_sistema"},
                            new ClientRequest.Petition.ItemPetition{name="CodUsuario", value= Session["SESSION_ID"]},
                        }
                    }
                }
            }.Execute();
            return Content(Theme.GetViewLayoutTemplate(ViewData, cr[0], "aceAdmin", "page-horizontal"));
        }

        public ActionResult MisUsuarios()
        {
            ViewBag.Title = "Administrar usuarios";
            return Content(Theme.GetViewLayoutTemplate(ViewData, null, "aceAdmin", "page-horizontal"));
        }


        public ActionResult MisUsuariosRegistro(string id)
        {
            if (id != null)
            {
                // Each single quote in id is doubled so the value stays inside one quoted literal:
                // id O'Brien gives C_USUARIO='O''Brien'. With a null id, Condition is left unset.
                ViewBag.Condition = string.Format("C_USUARIO='{0}'", id.Replace("'", "''"));
            }
            ViewBag.Title = "Registro de usuario";
            return Content(Theme.GetViewLayoutTemplate(ViewData, null, "aceAdmin", "page-horizontal"));
        }

        public ActionResult MisPerfilesRegistro(string id)
        {
            if (id != null)
            {
                // Quotes are doubled the same way as in MisUsuariosRegistro, with the filter on
                // C_ROL instead of C_USUARIO.
                ViewBag.Condition = string.Format("C_ROL='{0}'", id.Replace("'", "''"));
            }
            ViewBag.Title = "Registro de perfil";
            return Content(Theme.GetViewLayoutTemplate(ViewData, null, "aceAdmin", "page-horizontal"));
        }
    }
}
