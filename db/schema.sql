CREATE TABLE empresa (cod_empresa text PRIMARY KEY, nombre text, habilitada boolean);
CREATE TABLE modulo (cod_modulo text PRIMARY KEY, nombre text);
CREATE TABLE permiso (cod_usuario text, cod_empresa text, cod_modulo text);
CREATE TABLE opcion (cod_modulo text, menu boolean, nombre text, url text);
CREATE VIEW opcion_usuario AS SELECT p.cod_usuario, p.cod_empresa, o.* FROM permiso p JOIN opcion o USING (cod_modulo);

CREATE FUNCTION gbl_obtener_modulos_por_usuario("CodUsuario" text, "CodEmpresa" text) RETURNS TABLE (cod_modulo text, nombre text) LANGUAGE sql
AS 'SELECT m.cod_modulo, m.nombre FROM modulo m JOIN permiso p USING (cod_modulo) WHERE p.cod_usuario = $1 AND p.cod_empresa = $2';
CREATE FUNCTION gbl_obtener_menu_modulo("CodUsuario" text, "CodModulo" text, "CodEmpresa" text) RETURNS TABLE (nombre text, url text) LANGUAGE sql
AS 'SELECT nombre, url FROM opcion_usuario WHERE menu AND cod_usuario = $1 AND cod_modulo = $2 AND cod_empresa = $3';
CREATE FUNCTION gbl_obtener_opciones_modulo("CodUsuario" text, "CodModulo" text, "CodEmpresa" text) RETURNS TABLE (nombre text, url text) LANGUAGE sql
AS 'SELECT nombre, url FROM opcion_usuario WHERE NOT menu AND cod_usuario = $1 AND cod_modulo = $2 AND cod_empresa = $3';
CREATE FUNCTION gbl_obtener_clientes_habilitados_sistema("CodUsuario" text) RETURNS TABLE (cod_empresa text, nombre text) LANGUAGE sql
AS 'SELECT DISTINCT e.cod_empresa, e.nombre FROM empresa e JOIN permiso p USING (cod_empresa) WHERE e.habilitada AND p.cod_usuario = $1';

INSERT INTO empresa VALUES ('E1', 'Empresa Uno', true), ('E2', 'Empresa Dos', false);
INSERT INTO modulo VALUES ('/ventas', 'Ventas'), ('/compras', 'Compras');
INSERT INTO permiso VALUES ('ana', 'E1', '/ventas'), ('ana', 'E2', '/compras'), ('admin', 'E1', '/ventas'), ('admin', 'E1', '/compras');
INSERT INTO opcion VALUES ('/ventas', true, 'Pedidos', '/ventas/Pedidos'), ('/ventas', false, 'Nuevo pedido', '/ventas/Pedidos/Nuevo'),
  ('/compras', true, 'Órdenes', '/compras/Ordenes'), ('/compras', false, 'Nueva orden', '/compras/Ordenes/Nueva');
