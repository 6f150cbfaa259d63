-- Stored procedures called by ATDAL.cs, ATDAL.2.cs and ATDALCatalogos.cs.

DELIMITER //

-- Categories -----------------------------------------------------------------------------------

CREATE PROCEDURE procGetServiciosTuristicosTiposAdminCat(IN idioma VARCHAR(3))
BEGIN
    SELECT t.id, t.nombre AS tipo FROM serviciosTuristicosTipos t WHERE t.idioma = idioma ORDER BY t.nombre;
END //

CREATE PROCEDURE procGetServiciosTuristicosCategoriasTodos(IN servTurTipoId INT)
BEGIN
    SELECT c.id, c.nombreEsp, c.nombreIng, c.nombreFra, c.icono, c.servTurTipoId, c.orden
    FROM serviciosTuristicosCategorias c WHERE c.servTurTipoId = servTurTipoId ORDER BY c.orden, c.nombreEsp;
END //

CREATE PROCEDURE procGetServiciosTuristicosCategoriasPorId(IN id INT)
BEGIN
    SELECT c.id, c.nombreEsp, c.nombreIng, c.nombreFra, c.icono, c.servTurTipoId, c.orden
    FROM serviciosTuristicosCategorias c WHERE c.id = id;
END //

CREATE PROCEDURE procAddServiciosTuristicosCategorias(IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100),
    IN icono VARCHAR(255), IN servTurTipoId INT, IN orden SMALLINT)
BEGIN
    INSERT INTO serviciosTuristicosCategorias (nombreEsp, nombreIng, nombreFra, icono, servTurTipoId, orden)
    VALUES (IFNULL(nombreEsp, ''), nombreIng, nombreFra, icono, servTurTipoId, IFNULL(orden, 0));
END //

CREATE PROCEDURE procDelServiciosTuristicosCategorias(IN id INT)
BEGIN
    DELETE c FROM serviciosTuristicosCategorias c WHERE c.id = id;
END //

CREATE PROCEDURE procVerificarServiciosTuristicosCategorias(IN id INT)
BEGIN
    SELECT COUNT(*) AS usos FROM serviciosTuristicos st WHERE st.categoriaId = id;
END //

CREATE PROCEDURE procGetCategoriaIdPorServTuristico(IN id INT, OUT categoriaId INT)
BEGIN
    SET categoriaId = IFNULL((SELECT MAX(st.categoriaId) FROM serviciosTuristicos st WHERE st.id = id), 0);
END //

-- Credit cards ---------------------------------------------------------------------------------

CREATE PROCEDURE procGetTarjetasCredito()
BEGIN
    SELECT t.id, t.nombre FROM tarjetasCredito t ORDER BY t.nombre;
END //

CREATE PROCEDURE procGetTarjetasCreditoPorId(IN id INT)
BEGIN
    SELECT t.id, t.nombre FROM tarjetasCredito t WHERE t.id = id;
END //

CREATE PROCEDURE procAddTarjetasCredito(IN nombre VARCHAR(100))
BEGIN
    INSERT INTO tarjetasCredito (nombre) VALUES (IFNULL(nombre, ''));
END //

CREATE PROCEDURE procModTarjetasCredito(IN id INT, IN nombre VARCHAR(100))
BEGIN
    UPDATE tarjetasCredito t SET t.nombre = IFNULL(nombre, '') WHERE t.id = id;
END //

CREATE PROCEDURE procDelTarjetasCredito(IN id INT)
BEGIN
    DELETE t FROM tarjetasCredito t WHERE t.id = id;
END //

CREATE PROCEDURE procVerificarServiciosTuristicosTarjetasCredito(IN id INT)
BEGIN
    SELECT COUNT(*) AS usos FROM serviciosTuristicosTarjetasCredito s WHERE s.tarjetaCreditoId = id;
END //

-- Regions --------------------------------------------------------------------------------------

CREATE PROCEDURE procGetRegionesAdminCat()
BEGIN
    SELECT r.id, r.nombreEsp, r.nombreIng, r.nombreFra, r.imgcuadro, r.mapa, r.estadoId FROM regiones r ORDER BY r.nombreEsp;
END //

CREATE PROCEDURE procGetRegionesPorId(IN id INT)
BEGIN
    SELECT r.id, r.nombreEsp, r.nombreIng, r.nombreFra, r.imgcuadro, r.mapa, r.estadoId FROM regiones r WHERE r.id = id;
END //

CREATE PROCEDURE procAddRegiones(IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100),
    IN imgcuadro VARCHAR(255), IN mapa VARCHAR(255))
BEGIN
    INSERT INTO regiones (nombreEsp, nombreIng, nombreFra, imgcuadro, mapa)
    VALUES (IFNULL(nombreEsp, ''), nombreIng, nombreFra, imgcuadro, mapa);
END //

CREATE PROCEDURE procModRegiones(IN id INT, IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100),
    IN imgcuadro VARCHAR(255), IN mapa VARCHAR(255))
BEGIN
    UPDATE regiones r SET r.nombreEsp = IFNULL(nombreEsp, ''), r.nombreIng = nombreIng, r.nombreFra = nombreFra,
        r.imgcuadro = imgcuadro, r.mapa = mapa
    WHERE r.id = id;
END //

CREATE PROCEDURE procDelRegiones(IN id INT)
BEGIN
    DELETE r FROM regiones r WHERE r.id = id;
END //

-- Municipalities -------------------------------------------------------------------------------

CREATE PROCEDURE procGetMunicipios(IN regionid INT)
BEGIN
    SELECT m.id, m.nombre, m.regionId, m.mapa1, m.mapa2 FROM municipios m WHERE m.regionId = regionid ORDER BY m.nombre;
END //

CREATE PROCEDURE procGetMunicipiosPorId(IN id INT)
BEGIN
    SELECT m.id, m.nombre, m.regionId, m.mapa1, m.mapa2 FROM municipios m WHERE m.id = id;
END //

CREATE PROCEDURE procAddMunicipios(IN nombre VARCHAR(100), IN regionId INT, IN mapa1 VARCHAR(255), IN mapa2 VARCHAR(255))
BEGIN
    INSERT INTO municipios (nombre, regionId, mapa1, mapa2) VALUES (IFNULL(nombre, ''), regionId, mapa1, mapa2);
END //

CREATE PROCEDURE procModMunicipios(IN id INT, IN nombre VARCHAR(100), IN regionId INT, IN mapa1 VARCHAR(255), IN mapa2 VARCHAR(255))
BEGIN
    UPDATE municipios m SET m.nombre = IFNULL(nombre, ''), m.regionId = regionId, m.mapa1 = mapa1, m.mapa2 = mapa2
    WHERE m.id = id;
END //

CREATE PROCEDURE procDelMunicipios(IN id INT)
BEGIN
    DELETE m FROM municipios m WHERE m.id = id;
END //

CREATE PROCEDURE procGetMunicipiosFotos(IN municipioId VARCHAR(20))
BEGIN
    SELECT f.id, f.municipioId, f.foto, f.predeterminada, f.descripcionEsp, f.descripcionIng, f.descripcionFra
    FROM municipiosFotos f WHERE f.municipioId = municipioId ORDER BY f.id;
END //

CREATE PROCEDURE procGetMunicipiosFotosPorId(IN id VARCHAR(20))
BEGIN
    SELECT f.id, f.municipioId, f.foto, f.predeterminada, f.descripcionEsp, f.descripcionIng, f.descripcionFra
    FROM municipiosFotos f WHERE f.id = id;
END //

CREATE PROCEDURE procAddMunicipiosFotos(IN municipioId VARCHAR(20), IN foto VARCHAR(255), IN predeterminada TINYINT(1),
    IN descripcionEsp VARCHAR(500), IN descripcionIng VARCHAR(500), IN descripcionFra VARCHAR(500))
BEGIN
    IF predeterminada THEN
        UPDATE municipiosFotos f SET f.predeterminada = 0 WHERE f.municipioId = municipioId AND f.predeterminada = 1;
    END IF;
    INSERT INTO municipiosFotos (municipioId, foto, predeterminada, descripcionEsp, descripcionIng, descripcionFra)
    VALUES (municipioId, foto, IFNULL(predeterminada, 0), descripcionEsp, descripcionIng, descripcionFra);
END //

-- Service types (one row per language) ---------------------------------------------------------

CREATE PROCEDURE procGetServiciosTuristicosTipos(IN idioma VARCHAR(3))
BEGIN
    SELECT t.id AS Id, t.nombre AS tipo, t.nombre, t.icono, t.activo
    FROM serviciosTuristicosTipos t WHERE t.idioma = IF(IFNULL(idioma, '') = '', 'ESP', idioma) ORDER BY t.nombre;
END //

CREATE PROCEDURE procGetServiciosTuristicosTiposPorId(IN Id INT, IN idioma VARCHAR(3))
BEGIN
    SELECT t.id, t.idioma, t.nombre, t.icono, t.usuarioId, t.activo
    FROM serviciosTuristicosTipos t WHERE t.id = Id ORDER BY t.idioma = idioma DESC, t.idioma = 'ESP' DESC LIMIT 1;
END //

CREATE PROCEDURE procAddServiciosTuristicosTipos(IN nombre VARCHAR(100), IN icono VARCHAR(255), IN usuarioId INT,
    IN idioma VARCHAR(3), IN activo TINYINT(1))
BEGIN
    INSERT INTO serviciosTuristicosTipos (idioma, nombre, icono, usuarioId, activo)
    VALUES (idioma, IFNULL(nombre, ''), icono, usuarioId, IFNULL(activo, 1));
END //

CREATE PROCEDURE procModServiciosTuristicosTipos(IN id INT, IN nombre VARCHAR(100), IN icono VARCHAR(255), IN usuarioId INT,
    IN idioma VARCHAR(3), IN activo TINYINT(1))
BEGIN
    IF EXISTS (SELECT 1 FROM serviciosTuristicosTipos t WHERE t.id = id AND t.idioma = idioma) THEN
        UPDATE serviciosTuristicosTipos t SET t.nombre = IFNULL(nombre, ''), t.icono = icono, t.usuarioId = usuarioId,
            t.activo = IFNULL(activo, 1)
        WHERE t.id = id AND t.idioma = idioma;
    ELSE
        INSERT INTO serviciosTuristicosTipos (id, idioma, nombre, icono, usuarioId, activo)
        VALUES (id, idioma, IFNULL(nombre, ''), icono, usuarioId, IFNULL(activo, 1));
    END IF;
END //

-- MariaDB reports for a CALL the sum of the rows found by all its statements; the rows of a
-- DELETE ... RETURNING come back as a result set instead, which SqlClient's ExecuteNonQuery does
-- not count. So the procDel* of per-language records delete one row plainly and the rest with
-- RETURNING, and report 1.
CREATE PROCEDURE procDelServiciosTuristicosTipos(IN id INT)
BEGIN
    DELETE FROM serviciosTuristicosTipos WHERE serviciosTuristicosTipos.id = id ORDER BY serviciosTuristicosTipos.idioma LIMIT 1;
    DELETE FROM serviciosTuristicosTipos WHERE serviciosTuristicosTipos.id = id RETURNING serviciosTuristicosTipos.id, serviciosTuristicosTipos.idioma;
END //

-- Directory entries (one row per language) -----------------------------------------------------

CREATE PROCEDURE procGetServiciosTuristicosPorId(IN ServicioTuristicoId VARCHAR(20), IN idioma VARCHAR(3))
BEGIN
    SELECT st.id, st.idioma, st.nombre AS Nombre, st.servTurTipoId AS Tipo, st.categoriaId AS categoria,
        r.estadoId AS Estado, m.regionId AS Region, st.municipioId AS Municipio, m.nombre AS MunicipioNombre,
        st.zonaId AS Zona, st.direccion AS Direccion, st.asentamiento AS Asentamiento, st.ciudad AS Ciudad, st.cp AS CP,
        st.tel1Area AS Tel1Area, st.telefono1 AS Telefono1, st.tel2Area AS Tel2Area, st.telefono2 AS Telefono2,
        st.tel800 AS Tel800, st.faxArea AS FaxArea, st.fax AS Fax, st.web AS Web, st.email AS Email,
        st.logotipo, st.distintivoM, st.distintivoH, st.activo AS Activo
    FROM serviciosTuristicos st
    LEFT JOIN municipios m ON m.id = st.municipioId
    LEFT JOIN regiones r ON r.id = m.regionId
    WHERE st.id = ServicioTuristicoId ORDER BY st.idioma = idioma DESC, st.idioma = 'ESP' DESC LIMIT 1;
END //

CREATE PROCEDURE procGetServiciosTuristicosTodos(IN tipo INT, IN idioma VARCHAR(3), IN textoBusqueda VARCHAR(150))
BEGIN
    SELECT st.id, st.nombre,
        CASE st.idioma WHEN 'ING' THEN c.nombreIng WHEN 'FRA' THEN c.nombreFra ELSE c.nombreEsp END AS categoria,
        m.nombre AS municipio, st.activo
    FROM serviciosTuristicos st
    LEFT JOIN serviciosTuristicosCategorias c ON c.id = st.categoriaId
    LEFT JOIN municipios m ON m.id = st.municipioId
    WHERE st.servTurTipoId = tipo AND st.idioma = idioma
        AND st.nombre LIKE CONCAT('%', IFNULL(textoBusqueda, ''), '%')
    ORDER BY st.nombre;
END //

CREATE PROCEDURE procAddServiciosTuristicos(IN servTurTipoId VARCHAR(20), IN nombre VARCHAR(150), IN categoriaId VARCHAR(20),
    IN distintivoM TINYINT(1), IN distintivoH TINYINT(1), IN direccion VARCHAR(255), IN asentamiento VARCHAR(150),
    IN municipioId VARCHAR(20), IN zonaId VARCHAR(20), IN ciudad VARCHAR(100), IN cp VARCHAR(10),
    IN tel1Area VARCHAR(10), IN telefono1 VARCHAR(20), IN tel2Area VARCHAR(10), IN telefono2 VARCHAR(20), IN tel800 VARCHAR(20),
    IN faxArea VARCHAR(10), IN fax VARCHAR(20), IN web VARCHAR(150), IN email VARCHAR(150), IN logotipo VARCHAR(255),
    IN activo TINYINT(1), IN idioma VARCHAR(3))
BEGIN
    INSERT INTO serviciosTuristicos (idioma, servTurTipoId, nombre, categoriaId, distintivoM, distintivoH, direccion, asentamiento,
        municipioId, zonaId, ciudad, cp, tel1Area, telefono1, tel2Area, telefono2, tel800, faxArea, fax, web, email, logotipo, activo)
    VALUES (idioma, CAST(servTurTipoId AS SIGNED), IFNULL(nombre, ''), NULLIF(categoriaId, ''), IFNULL(distintivoM, 0),
        IFNULL(distintivoH, 0), direccion, asentamiento, NULLIF(municipioId, ''), NULLIF(zonaId, ''), ciudad, cp,
        tel1Area, telefono1, tel2Area, telefono2, tel800, faxArea, fax, web, email, logotipo, IFNULL(activo, 1));
END //

CREATE PROCEDURE procModServiciosTuristicos(IN id VARCHAR(20), IN servTurTipoId VARCHAR(20), IN nombre VARCHAR(150),
    IN categoriaId VARCHAR(20), IN distintivoM TINYINT(1), IN distintivoH TINYINT(1), IN direccion VARCHAR(255),
    IN asentamiento VARCHAR(150), IN municipioId VARCHAR(20), IN zonaId VARCHAR(20), IN ciudad VARCHAR(100), IN cp VARCHAR(10),
    IN tel1Area VARCHAR(10), IN telefono1 VARCHAR(20), IN tel2Area VARCHAR(10), IN telefono2 VARCHAR(20), IN tel800 VARCHAR(20),
    IN faxArea VARCHAR(10), IN fax VARCHAR(20), IN web VARCHAR(150), IN email VARCHAR(150), IN logotipo VARCHAR(255),
    IN activo TINYINT(1), IN idioma VARCHAR(3))
BEGIN
    IF EXISTS (SELECT 1 FROM serviciosTuristicos st WHERE st.id = id AND st.idioma = idioma) THEN
        UPDATE serviciosTuristicos st SET st.servTurTipoId = CAST(servTurTipoId AS SIGNED), st.nombre = IFNULL(nombre, ''),
            st.categoriaId = NULLIF(categoriaId, ''), st.distintivoM = IFNULL(distintivoM, 0), st.distintivoH = IFNULL(distintivoH, 0),
            st.direccion = direccion, st.asentamiento = asentamiento, st.municipioId = NULLIF(municipioId, ''),
            st.zonaId = NULLIF(zonaId, ''), st.ciudad = ciudad, st.cp = cp, st.tel1Area = tel1Area, st.telefono1 = telefono1,
            st.tel2Area = tel2Area, st.telefono2 = telefono2, st.tel800 = tel800, st.faxArea = faxArea, st.fax = fax,
            st.web = web, st.email = email, st.logotipo = logotipo, st.activo = IFNULL(activo, 1)
        WHERE st.id = id AND st.idioma = idioma;
    ELSE
        INSERT INTO serviciosTuristicos (id, idioma, servTurTipoId, nombre, categoriaId, distintivoM, distintivoH, direccion,
            asentamiento, municipioId, zonaId, ciudad, cp, tel1Area, telefono1, tel2Area, telefono2, tel800, faxArea, fax, web,
            email, logotipo, activo)
        VALUES (CAST(id AS SIGNED), idioma, CAST(servTurTipoId AS SIGNED), IFNULL(nombre, ''), NULLIF(categoriaId, ''),
            IFNULL(distintivoM, 0), IFNULL(distintivoH, 0), direccion, asentamiento, NULLIF(municipioId, ''), NULLIF(zonaId, ''),
            ciudad, cp, tel1Area, telefono1, tel2Area, telefono2, tel800, faxArea, fax, web, email, logotipo, IFNULL(activo, 1));
    END IF;
END //

CREATE PROCEDURE procDelServiciosTuristicos(IN id INT)
BEGIN
    DELETE FROM serviciosTuristicos WHERE serviciosTuristicos.id = id ORDER BY serviciosTuristicos.idioma LIMIT 1;
    DELETE FROM serviciosTuristicos WHERE serviciosTuristicos.id = id RETURNING serviciosTuristicos.id, serviciosTuristicos.idioma;
END //

-- Photos ---------------------------------------------------------------------------------------

CREATE PROCEDURE procGetServiciosTuristicosFotos(IN servturId VARCHAR(20))
BEGIN
    SELECT f.id, f.servTurId, f.foto, f.predeterminada FROM serviciosTuristicosFotos f WHERE f.servTurId = servturId ORDER BY f.id;
END //

CREATE PROCEDURE procAddServiciosTuristicosFotos(IN servturId VARCHAR(20), IN foto VARCHAR(255), IN predeterminada TINYINT(1))
BEGIN
    IF predeterminada THEN
        UPDATE serviciosTuristicosFotos f SET f.predeterminada = 0 WHERE f.servTurId = servturId AND f.predeterminada = 1;
    END IF;
    INSERT INTO serviciosTuristicosFotos (servTurId, foto, predeterminada) VALUES (servturId, foto, IFNULL(predeterminada, 0));
END //

CREATE PROCEDURE procModServiciosTuristicosFotos(IN id VARCHAR(20), IN ServTurId VARCHAR(20))
BEGIN
    UPDATE serviciosTuristicosFotos f SET f.predeterminada = 0 WHERE f.servTurId = ServTurId AND f.predeterminada = 1 AND f.id <> id;
    UPDATE serviciosTuristicosFotos f SET f.predeterminada = 1 WHERE f.id = id AND f.servTurId = ServTurId;
END //

CREATE PROCEDURE procDelServiciosTuristicosFotos(IN id VARCHAR(20))
BEGIN
    DELETE f FROM serviciosTuristicosFotos f WHERE f.id = id;
END //

CREATE PROCEDURE procGetOpcionesDiversionFotos(IN opciondiversionId VARCHAR(20))
BEGIN
    SELECT f.id, f.opcionDiversionId, f.foto, f.predeterminada
    FROM opcionesDiversionFotos f WHERE f.opcionDiversionId = opciondiversionId ORDER BY f.id;
END //

CREATE PROCEDURE procAddOpcionesDiversionFotos(IN opcionDiversionId VARCHAR(20), IN foto VARCHAR(255), IN predeterminada TINYINT(1))
BEGIN
    IF predeterminada THEN
        UPDATE opcionesDiversionFotos f SET f.predeterminada = 0 WHERE f.opcionDiversionId = opcionDiversionId AND f.predeterminada = 1;
    END IF;
    INSERT INTO opcionesDiversionFotos (opcionDiversionId, foto, predeterminada)
    VALUES (opcionDiversionId, foto, IFNULL(predeterminada, 0));
END //

CREATE PROCEDURE procModOpcionesDiversionFotos(IN id VARCHAR(20), IN opcionDiversionId VARCHAR(20))
BEGIN
    UPDATE opcionesDiversionFotos f SET f.predeterminada = 0 WHERE f.opcionDiversionId = opcionDiversionId AND f.predeterminada = 1 AND f.id <> id;
    UPDATE opcionesDiversionFotos f SET f.predeterminada = 1 WHERE f.id = id AND f.opcionDiversionId = opcionDiversionId;
END //

CREATE PROCEDURE procDelOpcionesDiversionFotos(IN id VARCHAR(20))
BEGIN
    DELETE f FROM opcionesDiversionFotos f WHERE f.id = id;
END //

CREATE PROCEDURE procGetLugaresOpcionesDiversionFotos(IN lugaropciondiversionId VARCHAR(20))
BEGIN
    SELECT f.id, f.lugarOpcionDiversionId, f.foto, f.predeterminada
    FROM lugaresOpcionesDiversionFotos f WHERE f.lugarOpcionDiversionId = lugaropciondiversionId ORDER BY f.id;
END //

CREATE PROCEDURE procAddLugaresOpcionesDiversionFotos(IN lugaropciondiversionId VARCHAR(20), IN foto VARCHAR(255),
    IN predeterminada TINYINT(1))
BEGIN
    IF predeterminada THEN
        UPDATE lugaresOpcionesDiversionFotos f SET f.predeterminada = 0 WHERE f.lugarOpcionDiversionId = lugaropciondiversionId AND f.predeterminada = 1;
    END IF;
    INSERT INTO lugaresOpcionesDiversionFotos (lugarOpcionDiversionId, foto, predeterminada)
    VALUES (lugaropciondiversionId, foto, IFNULL(predeterminada, 0));
END //

CREATE PROCEDURE procModLugaresOpcionesDiversionFotos(IN id VARCHAR(20), IN lugarOpcionDiversionId VARCHAR(20))
BEGIN
    UPDATE lugaresOpcionesDiversionFotos f SET f.predeterminada = 0
    WHERE f.lugarOpcionDiversionId = lugarOpcionDiversionId AND f.predeterminada = 1 AND f.id <> id;
    UPDATE lugaresOpcionesDiversionFotos f SET f.predeterminada = 1
    WHERE f.id = id AND f.lugarOpcionDiversionId = lugarOpcionDiversionId;
END //

CREATE PROCEDURE procDelLugaresOpcionesDiversionFotos(IN id VARCHAR(20))
BEGIN
    DELETE f FROM lugaresOpcionesDiversionFotos f WHERE f.id = id;
END //

-- Hotel sheet ----------------------------------------------------------------------------------

CREATE PROCEDURE procGetHoteles(IN servTurId VARCHAR(20))
BEGIN
    SELECT st.id, st.nombre AS servicioturistico, st.categoriaId
    FROM serviciosTuristicos st WHERE st.servTurTipoId = servTurId AND st.idioma = 'ESP' ORDER BY st.nombre;
END //

CREATE PROCEDURE procGetHotelServiciosEnCuarto(IN servTurTipoId VARCHAR(20))
BEGIN
    SELECT e.id, e.nombreEsp AS ServicioCuarto, e.nombreEsp, e.nombreIng, e.nombreFra, e.icono
    FROM equipamiento e WHERE e.servTurTipoId = servTurTipoId ORDER BY e.nombreEsp;
END //

CREATE PROCEDURE procGetHotelEstadisticaPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT h.servicioTuristicoId, DAY(h.fechaInicio) AS dia, MONTH(h.fechaInicio) AS mes, YEAR(h.fechaInicio) AS ano,
        h.cuartosTotales, h.cuartosSencillos, h.cuartosDobles, h.cuartosSuites, h.cuartosDormitorios, h.cuartosOtros,
        h.empleadosTotales, h.empleadosAdministracion, h.empleadosAlimentosYBebidas, h.empleadosCuartos,
        h.empleadosOtrosdepartamentos
    FROM hotelesEstadisticas h WHERE h.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procGetHotelSalones(IN servTurId INT)
BEGIN
    SELECT s.id, s.servTurId, s.nombre, s.m2, s.auditorio, s.escuela, s.herradura, s.banquete, s.coctail
    FROM salones s WHERE s.servTurId = servTurId ORDER BY s.id;
END //

CREATE PROCEDURE procGetHotelSalonesPorId(IN id INT)
BEGIN
    SELECT s.id, s.servTurId, s.nombre, s.m2, s.auditorio, s.escuela, s.herradura, s.banquete, s.coctail
    FROM salones s WHERE s.id = id;
END //

CREATE PROCEDURE procAddHotelSalones(IN servTurId INT, IN nombre VARCHAR(150), IN m2 INT, IN auditorio INT, IN escuela INT,
    IN herradura INT, IN banquete INT, IN coctail INT)
BEGIN
    INSERT INTO salones (servTurId, nombre, m2, auditorio, escuela, herradura, banquete, coctail)
    VALUES (servTurId, IFNULL(nombre, ''), m2, auditorio, escuela, herradura, banquete, coctail);
END //

CREATE PROCEDURE procModHotelSalones(IN id INT, IN nombre VARCHAR(150), IN m2 INT, IN auditorio INT, IN escuela INT,
    IN herradura INT, IN banquete INT, IN coctail INT)
BEGIN
    UPDATE salones s SET s.nombre = IFNULL(nombre, ''), s.m2 = m2, s.auditorio = auditorio, s.escuela = escuela,
        s.herradura = herradura, s.banquete = banquete, s.coctail = coctail
    WHERE s.id = id;
END //

CREATE PROCEDURE procDelHotelSalones(IN id INT)
BEGIN
    DELETE s FROM salones s WHERE s.id = id;
END //

-- Entertainment options (one row per language) -------------------------------------------------

CREATE PROCEDURE procGetOpcionesDiversionPorId(IN Id INT, IN idioma VARCHAR(3))
BEGIN
    SELECT o.id, o.idioma, o.nombre, o.slogan, o.descripcion, o.icono, o.usuarioId, o.activo
    FROM opcionesDiversion o WHERE o.id = Id AND o.idioma = idioma;
END //

CREATE PROCEDURE procGetOpcionesDiversionTodasActivo(IN textoBusqueda VARCHAR(150), IN idioma VARCHAR(3))
BEGIN
    SELECT o.id, o.nombre, o.slogan, o.icono, o.activo
    FROM opcionesDiversion o
    WHERE o.idioma = idioma AND o.activo = 1 AND o.nombre LIKE CONCAT('%', IFNULL(textoBusqueda, ''), '%')
    ORDER BY o.nombre;
END //

CREATE PROCEDURE procAddOpcionesDiversion(IN nombre VARCHAR(150), IN slogan VARCHAR(255), IN descripcion TEXT, IN icono VARCHAR(255),
    IN usuarioId INT, IN idioma VARCHAR(3), IN activo TINYINT(1))
BEGIN
    INSERT INTO opcionesDiversion (idioma, nombre, slogan, descripcion, icono, usuarioId, activo)
    VALUES (idioma, IFNULL(nombre, ''), slogan, descripcion, icono, usuarioId, IFNULL(activo, 1));
END //

CREATE PROCEDURE procModOpcionesDiversion(IN id INT, IN nombre VARCHAR(150), IN slogan VARCHAR(255), IN descripcion TEXT,
    IN icono VARCHAR(255), IN usuarioId INT, IN idioma VARCHAR(3), IN activo TINYINT(1))
BEGIN
    IF EXISTS (SELECT 1 FROM opcionesDiversion o WHERE o.id = id AND o.idioma = idioma) THEN
        UPDATE opcionesDiversion o SET o.nombre = IFNULL(nombre, ''), o.slogan = slogan, o.descripcion = descripcion,
            o.icono = icono, o.usuarioId = usuarioId, o.activo = IFNULL(activo, 1)
        WHERE o.id = id AND o.idioma = idioma;
    ELSE
        INSERT INTO opcionesDiversion (id, idioma, nombre, slogan, descripcion, icono, usuarioId, activo)
        VALUES (id, idioma, IFNULL(nombre, ''), slogan, descripcion, icono, usuarioId, IFNULL(activo, 1));
    END IF;
END //

CREATE PROCEDURE procDelOpcionesDiversion(IN id INT)
BEGIN
    DELETE FROM opcionesDiversion WHERE opcionesDiversion.id = id ORDER BY opcionesDiversion.idioma LIMIT 1;
    DELETE FROM opcionesDiversion WHERE opcionesDiversion.id = id RETURNING opcionesDiversion.id, opcionesDiversion.idioma;
END //

-- Places (one row per language) ----------------------------------------------------------------

CREATE PROCEDURE procGetLugarPorId(IN id INT, IN idioma VARCHAR(3))
BEGIN
    SELECT l.id, l.idioma, l.nombre AS lugar, l.direccion, l.asentamiento, l.cp, l.telArea1, l.telefono1, l.telArea2,
        l.telefono2, l.ubicacion, l.web, l.email, l.mapa, l.orden, l.activo, l.municipioId, m.regionId, r.estadoId
    FROM lugares l
    LEFT JOIN municipios m ON m.id = l.municipioId
    LEFT JOIN regiones r ON r.id = m.regionId
    WHERE l.id = id AND l.idioma = idioma;
END //

CREATE PROCEDURE procAddLugar(IN municipioId INT, IN usuarioId INT, IN nombre VARCHAR(150), IN direccion VARCHAR(255),
    IN asentamiento VARCHAR(150), IN cp VARCHAR(10), IN telArea1 VARCHAR(10), IN telefono1 VARCHAR(20), IN telArea2 VARCHAR(10),
    IN telefono2 VARCHAR(20), IN ubicacion TEXT, IN web VARCHAR(150), IN email VARCHAR(150), IN idioma VARCHAR(3),
    IN mapa VARCHAR(255), IN orden VARCHAR(20), IN activo TINYINT(1))
BEGIN
    INSERT INTO lugares (idioma, municipioId, usuarioId, nombre, direccion, asentamiento, cp, telArea1, telefono1, telArea2,
        telefono2, ubicacion, web, email, mapa, orden, activo)
    VALUES (idioma, municipioId, usuarioId, IFNULL(nombre, ''), direccion, asentamiento, cp, telArea1, telefono1, telArea2,
        telefono2, ubicacion, web, email, mapa, IFNULL(CAST(NULLIF(TRIM(orden), '') AS SIGNED), 0), IFNULL(activo, 1));
END //

CREATE PROCEDURE procModLugar(IN id INT, IN municipioId INT, IN usuarioId INT, IN nombre VARCHAR(150), IN direccion VARCHAR(255),
    IN asentamiento VARCHAR(150), IN cp VARCHAR(10), IN telArea1 VARCHAR(10), IN telefono1 VARCHAR(20), IN telArea2 VARCHAR(10),
    IN telefono2 VARCHAR(20), IN ubicacion TEXT, IN web VARCHAR(150), IN email VARCHAR(150), IN mapa VARCHAR(255),
    IN orden VARCHAR(20), IN activo TINYINT(1), IN idioma VARCHAR(3))
BEGIN
    IF EXISTS (SELECT 1 FROM lugares l WHERE l.id = id AND l.idioma = idioma) THEN
        UPDATE lugares l SET l.municipioId = municipioId, l.usuarioId = usuarioId, l.nombre = IFNULL(nombre, ''),
            l.direccion = direccion, l.asentamiento = asentamiento, l.cp = cp, l.telArea1 = telArea1, l.telefono1 = telefono1,
            l.telArea2 = telArea2, l.telefono2 = telefono2, l.ubicacion = ubicacion, l.web = web, l.email = email,
            l.mapa = mapa, l.orden = IFNULL(CAST(NULLIF(TRIM(orden), '') AS SIGNED), 0), l.activo = IFNULL(activo, 1)
        WHERE l.id = id AND l.idioma = idioma;
    ELSE
        INSERT INTO lugares (id, idioma, municipioId, usuarioId, nombre, direccion, asentamiento, cp, telArea1, telefono1,
            telArea2, telefono2, ubicacion, web, email, mapa, orden, activo)
        VALUES (id, idioma, municipioId, usuarioId, IFNULL(nombre, ''), direccion, asentamiento, cp, telArea1, telefono1,
            telArea2, telefono2, ubicacion, web, email, mapa, IFNULL(CAST(NULLIF(TRIM(orden), '') AS SIGNED), 0),
            IFNULL(activo, 1));
    END IF;
END //

CREATE PROCEDURE procDelLugar(IN id INT)
BEGIN
    DELETE FROM lugares WHERE lugares.id = id ORDER BY lugares.idioma LIMIT 1;
    DELETE FROM lugares WHERE lugares.id = id RETURNING lugares.id, lugares.idioma;
END //

-- Places of an option (one row per language) ---------------------------------------------------

CREATE PROCEDURE procGetLugarODPorId(IN id INT, IN idioma VARCHAR(3))
BEGIN
    SELECT lo.id, lo.idioma, lo.lugarId, lo.opciondiversionId, lo.slogan, lo.descripcion, lo.actividad, lo.tipo,
        lo.temporada, lo.dificultad, lo.distancia, lo.duracion, lo.requerimientos, lo.horarios, lo.usuarioId, lo.activo,
        lo.orden
    FROM lugaresOpcionesDiversion lo WHERE lo.id = id AND lo.idioma = idioma;
END //

CREATE PROCEDURE procAddLugarOD(IN lugarId INT, IN opciondiversionId INT, IN slogan VARCHAR(255), IN descripcion TEXT,
    IN actividad TEXT, IN tipo VARCHAR(100), IN temporada VARCHAR(150), IN dificultad VARCHAR(100), IN distancia VARCHAR(100),
    IN duracion VARCHAR(100), IN requerimientos TEXT, IN horarios TEXT, IN idioma VARCHAR(3), IN usuarioId INT,
    IN activo TINYINT(1), IN orden INT)
BEGIN
    INSERT INTO lugaresOpcionesDiversion (idioma, lugarId, opciondiversionId, slogan, descripcion, actividad, tipo, temporada,
        dificultad, distancia, duracion, requerimientos, horarios, usuarioId, activo, orden)
    VALUES (idioma, lugarId, opciondiversionId, slogan, descripcion, actividad, tipo, temporada, dificultad, distancia,
        duracion, requerimientos, horarios, usuarioId, IFNULL(activo, 1), IFNULL(orden, 0));
END //

CREATE PROCEDURE procModLugarOD(IN id INT, IN lugarId INT, IN opciondiversionId INT, IN slogan VARCHAR(255), IN descripcion TEXT,
    IN actividad TEXT, IN tipo VARCHAR(100), IN temporada VARCHAR(150), IN dificultad VARCHAR(100), IN distancia VARCHAR(100),
    IN duracion VARCHAR(100), IN requerimientos TEXT, IN horarios TEXT, IN idioma VARCHAR(3), IN usuarioId INT,
    IN activo TINYINT(1), IN orden INT)
BEGIN
    IF EXISTS (SELECT 1 FROM lugaresOpcionesDiversion lo WHERE lo.id = id AND lo.idioma = idioma) THEN
        UPDATE lugaresOpcionesDiversion lo SET lo.lugarId = lugarId, lo.opciondiversionId = opciondiversionId,
            lo.slogan = slogan, lo.descripcion = descripcion, lo.actividad = actividad, lo.tipo = tipo,
            lo.temporada = temporada, lo.dificultad = dificultad, lo.distancia = distancia, lo.duracion = duracion,
            lo.requerimientos = requerimientos, lo.horarios = horarios, lo.usuarioId = usuarioId,
            lo.activo = IFNULL(activo, 1), lo.orden = IFNULL(orden, 0)
        WHERE lo.id = id AND lo.idioma = idioma;
    ELSE
        INSERT INTO lugaresOpcionesDiversion (id, idioma, lugarId, opciondiversionId, slogan, descripcion, actividad, tipo,
            temporada, dificultad, distancia, duracion, requerimientos, horarios, usuarioId, activo, orden)
        VALUES (id, idioma, lugarId, opciondiversionId, slogan, descripcion, actividad, tipo, temporada, dificultad,
            distancia, duracion, requerimientos, horarios, usuarioId, IFNULL(activo, 1), IFNULL(orden, 0));
    END IF;
END //

CREATE PROCEDURE procDelLugarOD(IN id INT)
BEGIN
    DELETE FROM lugaresOpcionesDiversion WHERE lugaresOpcionesDiversion.id = id ORDER BY lugaresOpcionesDiversion.idioma LIMIT 1;
    DELETE FROM lugaresOpcionesDiversion WHERE lugaresOpcionesDiversion.id = id RETURNING lugaresOpcionesDiversion.id, lugaresOpcionesDiversion.idioma;
END //

DELIMITER ;
